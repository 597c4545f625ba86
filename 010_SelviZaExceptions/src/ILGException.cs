namespace SelviZa.Exceptions
{
    /// <summary>
    /// What every exception of the library offers, whatever framework exception it derives from.
    /// </summary>
    public interface ILGException
    {
        /// <summary>Passes this exception to the registered loggers.</summary>
        void Log();

        /// <summary>The text of the exception in the debug culture.</summary>
        string DebugDetail { get; set; }

        /// <summary>The text of the exception in the machine's culture.</summary>
        string MachineLocalDetail { get; set; }
    }
}

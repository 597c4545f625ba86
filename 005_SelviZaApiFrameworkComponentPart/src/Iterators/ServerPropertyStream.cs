namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using System.Reflection;

    using SelviZa.ApiFramework.Core;

    /// <summary>
    /// An abstract class that allows creating new ApiFramework data streams. It denotes a standard stream with extensions to simplify safe reading of ApiFramework data types.
    /// </summary>
    [Obfuscation( Exclude=true )]
    public abstract class ServerPropertyStream : PropertyStream
    {
        /// <summary>
        /// Gets a value indicating whether the end of the stream was reached.
        /// </summary>
        /// <value>Value indicating if the end of the stream was reached.</value>
        public abstract bool EndOfStream
        {
            // Implementations report true only once no buffered bytes of the current record remain
            // and the underlying data is exhausted, so callers can stop before a read returns
            // nothing.
            get;
        }
    }
}

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Common base for remote services that need to be closed remotely.
    /// </summary>
    public interface IRemoteCloseable : IRemoteValueTypeInterface
    {
        /// <summary>
        /// Remotely close a remote data transfer component.
        /// </summary>
        void Close();
    }
}

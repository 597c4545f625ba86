namespace SelviZa.ApiFramework.Services.Utilities
{
    /// <summary>
    /// Delegate to filter for a particular remotable service.
    /// </summary>
    public delegate bool RemotableServiceFilter(IRRemotableService toCheck);
}

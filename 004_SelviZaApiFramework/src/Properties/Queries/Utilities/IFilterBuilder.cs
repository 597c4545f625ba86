namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
    /// <summary>
    /// Builds query filters.
    /// </summary>
    public interface IFilterBuilder
    {
        /// <summary>
        /// Convert the built filter to an <see cref="NVFilter"/>.
        /// </summary>
        NVFilter ToNVFilter();
    }
}

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
    /// <summary>
    /// Builds query constraints.
    /// </summary>
    public interface IConstraintBuilder
    {
        /// <summary>
        /// Convert the built constraint to its named values form.
        /// </summary>
        NVElementaryNamedValues ToNVConstraint();
    }
}

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties
{
    /// <summary>
    /// Exposes the generalized "Row of Columns" that is the main internal representation used to transfer data across the framework.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainer", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPropertyContainer : IRDataContainer, IRMetadataContainer, IRLocated
    {
        /// <summary>
        /// Gets the location of the master container.
        /// </summary>
        Identifier MasterLocation { get; }

        /// <summary>
        /// Type (columns) of this Property Container.
        /// </summary>
        TypeInfo PropertyType { get; }

        /// <summary>
        /// Provides a pipeline of all the property values associated with a location.
        /// </summary>
        /// <returns>Iterator for this property container.</returns>
        IVUniformIterator<NVPrimitiveNamedValuesEx> GetProperties();
        
    }
}

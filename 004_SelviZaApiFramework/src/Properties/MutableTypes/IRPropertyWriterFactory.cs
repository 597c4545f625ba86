using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remotable interface for the property writer factory.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.PropertyWriterFactory", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPropertyWriterFactory : IRPropertyTranslator
    {
        /// <summary>
        /// Create a property writer object for a particular location.
        /// </summary>
        /// <param name="location">Writer to be created in this location.</param>
        IRPropertyWriter CreatePropertyWriter(Identifier location);
    }
}

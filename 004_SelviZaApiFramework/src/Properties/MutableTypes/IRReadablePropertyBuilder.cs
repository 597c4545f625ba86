using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Property builder whose built properties can be read back.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.ReadablePropertyBuilder", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRReadablePropertyBuilder : IRPropertyBuilder
    {
        /// <summary>
        /// Get the collection of all the input properties created using this builder.
        /// </summary>
        IRPropertyContainer GetProperties();
    }
}

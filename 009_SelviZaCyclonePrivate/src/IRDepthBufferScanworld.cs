/*
 * Declares a scanworld interface, tagged by its TypeInfo attribute as a remotable interface, that
 * adds a read-only depth buffer as a property container.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.Cyclone;

namespace SelviZa.CyclonePrivate
{
    [TypeInfo("SelviZa.CyclonePrivate:com.SelviZa.CyclonePrivate.DepthBufferScanworld", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRDepthBufferScanworld : IRScanworld, IRRemotableInterface
    {
        IRPropertyContainer DepthBuffer { get; }
    }
}

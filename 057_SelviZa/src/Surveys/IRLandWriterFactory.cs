using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;

namespace SelviZa.Surveys {
    /// <summary>
    /// Service that provides land writers for Land files.
    /// </summary>
    [TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.LandWriterFactory", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRLandWriterFactory : IRDataManagementService, IRRemotableService, IRRemotableInterface
    {
        /// <summary>
        /// Gets a land writer for the specified location.
        /// </summary>
        /// <param name="location">The location of the writer.</param>
        /// <returns>Land writer for the location.</returns>
        IRLandWriter CreateLandWriter(Identifier location);
    }
}

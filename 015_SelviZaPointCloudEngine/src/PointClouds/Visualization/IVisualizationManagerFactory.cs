/*
 * Local service that creates a visualization manager for a given point cloud.
 */
using SelviZa.ApiFramework.Services;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    public interface IVisualizationManagerFactory : ILocalService
    {
        IVisualizationManager CreateVisualizationManager(IRProperties3D pointCloud);
    }
}

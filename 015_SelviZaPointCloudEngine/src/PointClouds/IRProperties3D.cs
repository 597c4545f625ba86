namespace SelviZa.PointCloudEngine
{
    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.Properties;

    namespace PointClouds
    {
        /// <summary>
        /// A point cloud: a property container whose records carry a 3D location, as the readers
        /// and writers of the point-cloud formats hand it out.
        /// </summary>
        [TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Properties3D", SelviZa.ApiFramework.Core.TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainer")]
        public interface IRProperties3D : IRPropertyContainer
        {
        }
    }
}

using SelviZa.ApiFramework.Core;

namespace SelviZa.Surveys {
    /// <summary>
    /// Writer of a Land file, as given by <see cref="IRLandWriterFactory.CreateLandWriter"/>; the
    /// model is built through the <see cref="IRLandBuilder"/> members.
    /// </summary>
    [TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.LandWriter", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRLandWriter : IRLandBuilder
    {
    }
}

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.PointCloudEngine.Mesh;
using System.Collections.Generic;

namespace SelviZa.Surveys {
    /// <summary>
    /// Builder for creating a new Land file from an existing model.
    /// </summary>
    [TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.LandBuilder", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRLandBuilder : IRMetadataContainer, IRLocated, IRRemotableInterface
    {
        /// <summary>
        /// Gets the target vertex type the vertices are converted to.
        /// </summary>
        TypeInfo VertexInputType { get; }

        /// <summary>
        /// Gets the target VertexStoredType the vertices are converted to.
        /// </summary>
        NVStoredType VertexStoredType { get; }

        /// <summary>
        /// Creates the target vertex type new meshes are added to the Land file. 
        /// </summary>
        /// <param name="sourceType">Type of the source.</param>
        /// <param name="requiredFields">The required fields.</param>
        /// <param name="optionalFields">The optional fields.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>The target vertex type.</returns>
        TypeInfo SetVertexTypes(TypeInfo sourceType, ICollection<FieldDescription> requiredFields, ICollection<FieldDescription> optionalFields, NVPrimitiveNamedValues defaultValue);

        /// <summary>
        /// Adds a mesh to the new model.
        /// </summary>
        /// <param name="mesh">The mesh to add.</param>
        /// <param name="id">The id of the mesh.</param>
        void AddMesh(IRMesh mesh, Identifier id);

        /// <summary>
        /// Adds the survey point.
        /// </summary>
        /// <param name="surveyPoint">The survey point.</param>
        void AddSurveyPoint(NVSurveyPoint surveyPoint);

        /// <summary>
        /// Adds the survey line.
        /// </summary>
        /// <param name="surveyLine">The survey line.</param>
        void AddSurveyLine(NVSurveyLine surveyLine);

        /// <summary>
        /// Adds the feature code.
        /// </summary>
        /// <param name="featureCode">The feature code.</param>
        void AddFeatureCode(NVFeatureCode featureCode);

        /// <summary>
        /// Sets the header.
        /// </summary>
        /// <param name="header">The header.</param>
        void SetHeader(NVElementaryNamedValues header);
    }
}

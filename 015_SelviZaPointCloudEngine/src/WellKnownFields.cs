using System;
using System.Security;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.Images;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine
{
    /// <summary>
    /// Defines the well-known property fields, filter fields, and transform fields available
    /// in the Point Cloud Engine, as well as several constants necessary to access them.
    /// </summary>
    public class WellKnownFields : ApiFramework.Properties.WellKnownFields
    {
        #region Constants
        /// <summary>
        /// Constant providing the TransformType name for the Location3D transform type.
        /// </summary>
        public const string Location3DTransformTypeName
            = "PointCloudEngine.TransformType.Location3D";

        /// <summary>
        /// Constant providing the TransformType name for the UnitVector3D transform type.
        /// </summary>
        public const string UnitVector3DTransformTypeName
            = "PointCloudEngine.TransformType.UnitVector3D";

        /// <summary>
        /// Constant providing the TransformType name for the Vector3D transform type.
        /// </summary>
        public const string Vector3DTransformTypeName
            = "PointCloudEngine.TransformType.Vector3D";

        /// <summary>
        /// Constant providing the TransformType name for the Polar transform type.
        /// </summary>
        public const string PolarTransformTypeName
            = "PointCloudEngine.TransformType.Polar";

        /// <summary>
        /// Constant providing the TransformType name for the BoundingBox transform type.
        /// </summary>
        public const string BoundingBoxTransformTypeName
            = "PointCloudEngine.TransformType.BoundingBox";

        /// <summary>
        /// Constant providing the TransformType name for the GeometricScalar transform type.
        /// </summary>
        public const string GeometricScalarTransformTypeName
            = "PointCloudEngine.TransformType.GeometricScalar";

        /// <summary>
        /// Constant providing the Property name for the Location3D property field.
        /// </summary>
        public const string Location3DPropertyName
            = "PointCloudEngine.Property.Location3D";

        /// <summary>
        /// Constant providing the Property name for the Normal property field.
        /// </summary>
        public const string NormalPropertyName
            = "PointCloudEngine.Property.Normal";

        /// <summary>
        /// Constant providing the Property name for the Intensity property field.
        /// </summary>
        public const string IntensityPropertyName
            = "PointCloudEngine.Property.Intensity";

        /// <summary>
        /// Constant providing the Property name for the Color property field.
        /// </summary>
        public const string ColorPropertyName
            = "PointCloudEngine.Property.Color";

        /// <summary>
        /// Constant providing the Property name for the GridIndex2D property field.
        /// </summary>
        public const string GridIndex2DPropertyName
            = "PointCloudEngine.Property.GridIndex2D";

        /// <summary>
        /// Constant providing the Property name for the ReturnIndex property field.
        /// </summary>
        public const string ReturnIndexPropertyName
            = "PointCloudEngine.Property.ReturnIndex";

        /// <summary>
        /// Constant providing the visualization component service description name.
        /// </summary>
        public const string IsVisualizationComponentServiceDescriptionName
            = "PointCloudEngine.ServiceDescription.IsVisualizationComponent";

        /// <summary>
        /// Constant providing the Metadata name for the Intensity Bounds metadata field.
        /// </summary>
        public const string IntensityBoundsMetadataName
            = "PointCloudEngine.Metadata.IntensityBounds";

        /// <summary>
        /// Constant providing the Metadata name for the Bounding Box metadata field.
        /// </summary>
        public const string BoundingBoxMetadataName
            = "PointCloudEngine.Metadata.BoundingBox";

        /// <summary>
        /// Constant providing the Metadata name for the Units To Meters metadata field.
        /// </summary>
        public const string UnitsToMetersMetadataName
            = "PointCloudEngine.Metadata.UnitsToMeters";

        /// <summary>
        /// Constant providing the Option name for the Units To Meters option field.
        /// </summary>
        public const string UnitsToMetersOptionName
            = "PointCloudEngine.Option.UnitsToMeters";

        /// <summary>
        /// Constant providing the Metadata name for the Scanner Name metadata field.
        /// </summary>
        public const string ScannerNameMetadataName
            = "PointCloudEngine.Metadata.ScannerName";

        /// <summary>
        /// Constant providing the Metadata name for the Scanner Manufacturer metadata field.
        /// </summary>
        public const string ScannerManufacturerMetadataName
            = "PointCloudEngine.Metadata.ScannerManufacturer";

        /// <summary>
        /// Constant providing the Metadata name for the Scanner Model metadata field.
        /// </summary>
        public const string ScannerModelMetadataName
            = "PointCloudEngine.Metadata.ScannerModel";

        /// <summary>
        /// Constant providing the Metadata name for the Scanner Version metadata field.
        /// </summary>
        public const string ScannerVersionMetadataName
            = "PointCloudEngine.Metadata.ScannerVersion";

        /// <summary>
        /// Constant providing the Metadata name for the Scanner Firmware Version metadata field.
        /// </summary>
        public const string ScannerFirmwareVersionMetadataName
            = "PointCloudEngine.Metadata.ScannerFirmwareVersion";

        /// <summary>
        /// Constant providing the Metadata name for the Point Representation Error metadata field.
        /// </summary>
        public const string PointRepresentationErrorMetadataName
            = "PointCloudEngine.Metadata.PointRepresentationError";

        /// <summary>
        /// Constant providing the Option name for the Point Representation Error option field.
        /// </summary>
        public const string PointRepresentationErrorOptionName
            = "PointCloudEngine.Option.PointRepresentationError";

        /// <summary>
        /// Constant providing the Metadata name for the Point Encoding Accuracy metadata field.
        /// </summary>
        public const string PointEncodingAccuracyMetadataName
            = "PointCloudEngine.Metadata.PointEncodingAccuracyMetadata";

        /// <summary>
        /// Constant providing the Option name for the Point Encoding Accuracy option field.
        /// </summary>
        public const string PointEncodingAccuracyOptionName
            = "PointCloudEngine.Option.PointEncodingAccuracy";

        /// <summary>
        /// Constant providing the Metadata name for the Point Cloud Block Splat Radius metadata field.
        /// </summary>
        public const string PointCloudBlockSplatRadiusMetadataName
            = "PointCloudEngine.Metadata.PointCloudBlockSplatRadius";

        /// <summary>
        /// Constant providing the Metadata name for the Maximum Return Count metadata field.
        /// </summary>
        public const string MaximumReturnCountMetadataName
            = "PointCloudEngine.Metadata.MaximumReturnCount";

        /// <summary>
        /// Constant providing the Metadata name for the IsTiltCorrected metadata field.
        /// </summary>
        public const string IsTiltCorrectedMetadataName
            = "PointCloudEngine.Metadata.IsTiltCorrected";

        /// <summary>
        /// Constant providing the Metadata name for the RasterOrder metadata field.
        /// </summary>
        public const string RasterOrderMetadataName
            = "PointCloudEngine.Metadata.RasterOrder";

        /// <summary>
        /// Constant providing the Option name for the RasterOrder option field.
        /// </summary>
        public const string RasterOrderOptionName
            = "PointCloudEngine.Option.RasterOrder";

        /// <summary>
        /// Constant providing the Metadata name for the Polar Origin metadata field.
        /// </summary>
        public const string PolarOriginMetadataName
            = "PointCloudEngine.Metadata.PolarOrigin";

        /// <summary>
        /// Constant providing the Metadata name for the Polar Axis metadata field.
        /// </summary>
        public const string PolarAxisMetadataName
            = "PointCloudEngine.Metadata.PolarAxis";

        /// <summary>
        /// Constant providing the Metadata name for the Azimuth Axis metadata field.
        /// </summary>
        public const string AzimuthAxisMetadataName
            = "PointCloudEngine.Metadata.AzimuthAxis";

        /// <summary>
        /// Constant providing the Metadata name for the Split Column Index metadata field.
        /// </summary>
        public const string SplitColumnIndexMetadataName
            = "PointCloudEngine.Metadata.SplitColumnIndex";

        /// <summary>
        /// Constant providing the Metadata name for the Split Row Index metadata field.
        /// </summary>
        public const string SplitRowIndexMetadataName
            = "PointCloudEngine.Metadata.SplitRowIndex";

        /// <summary>
        /// Constant providing the Metadata name for the Angular Deviations metadata field.
        /// </summary>
        public const string AngularDeviationsMetadataName
            = "PointCloudEngine.Metadata.AngularDeviations";

        /// <summary>
        /// Constant providing the Metadata name for the Grid Range metadata field.
        /// </summary>
        public const string GridRangeMetadataName
            = "PointCloudEngine.Metadata.GridRange";

        /// <summary>
        /// Constant providing the Constraint name for the Point Spacing Limit constraint.
        /// </summary>
        public const string PointSpacingLimitConstraintName
            = "PointCloudEngine.Constraint.PointSpacingLimit";

        /// <summary>
        /// Constant providing the Constraint name for the Point Projection Error Limit constraint.
        /// </summary>
        public const string PointProjectionErrorLimitQueryConstraintName
            = "PointCloudEngine.QueryConstraint.PointProjectionErrorLimit";

        /// <summary>
        /// Constant providing the QueryConstraint name for the ViewPort query constraint.
        /// </summary>
        public const string ViewportQueryConstraintName
            = "PointCloudEngine.QueryConstraint.Viewport";

        /// <summary>
        /// Constant providing the Filter name for the Sphere filter field.
        /// </summary>
        public const string SphereFilterName
            = "PointCloudEngine.Filter.Sphere";

        /// <summary>
        /// Constant providing the Filter name for the Cone filter field.
        /// </summary>
        public const string ConeFilterName
            = "PointCloudEngine.Filter.Cone";

        /// <summary>
        /// Constant providing the Filter name for the AxisAlignedBox filter field.
        /// </summary>
        public const string AxisAlignedBoxFilterName
            = "PointCloudEngine.Filter.AxisAlignedBox";

        /// <summary>
        /// Constant providing the Filter name for the Cylinder filter field.
        /// </summary>
        public const string CylinderFilterName
            = "PointCloudEngine.Filter.Cylinder";

        /// <summary>
        /// Constant providing the Filter name for the Halfspace filter field.
        /// </summary>
        public const string HalfspaceFilterName
            = "PointCloudEngine.Filter.Halfspace";

        /// <summary>
        /// Constant providing the Filter name for the Halfspaces filter field.
        /// </summary>
        public const string HalfspacesFilterName
            = "PointCloudEngine.Filter.Halfspaces";

        /// <summary>
        /// Constant providing the Filter name for the SlicePlane filter field.
        /// </summary>
        public const string SlicePlaneFilterName
            = "PointCloudEngine.Filter.SlicePlane";

        /// <summary>
        /// Constant providing the Filter name for the SlicePlanes filter field.
        /// </summary>
        public const string SlicePlanesFilterName
            = "PointCloudEngine.Filter.SlicePlanes";

        /// <summary>
        /// Constant providing the Filter name for the PolarBounds filter options field.
        /// </summary>
        [Obsolete]
        public const string PolarBoundsFilterName
            = "PointCloudEngine.Filter.PolarBounds";

        /// <summary>
        /// Constant providing the Metadata name for the PolarBounds metadata field.
        /// </summary>
        public const string PolarBoundsMetadataName
            = "PointCloudEngine.Filter.PolarBounds";

        /// <summary>
        /// Constant providing the Option name for the PolarBounds option field.
        /// </summary>
        public const string PolarBoundsOptionName
            = "PointCloudEngine.Filter.PolarBounds";

        /// <summary>
        /// Constant providing the Filter name for the ArbitraryFence filter field.
        /// </summary>
        public const string ArbitraryFenceFilterName
            = "PointCloudEngine.Filter.ArbitraryFence";

        /// <summary>
        /// Constant providing the Filter name for the CircularFence filter field.
        /// </summary>
        public const string CircularFenceFilterName
            = "PointCloudEngine.Filter.CircularFence";

        /// <summary>
        /// Constant providing the Filter name for the InfiniteCone filter field.
        /// </summary>
        public const string InfiniteConeFilterName
            = "PointCloudEngine.Filter.InfiniteCone";

        /// <summary>
        /// Constant providing the Filter name for the torus filter field.
        /// </summary>
        public const string TorusFilterName
            = "PointCloudEngine.Filter.Torus";

        /// <summary>
        /// Constant providing the Transform name for the Translation transform field.
        /// </summary>
        public const string TranslationTransformName
            = "PointCloudEngine.Transform.Translation";

        /// <summary>
        /// Constant providing the Transform name for the ScaleVector transform field.
        /// </summary>
        public const string ScaleVectorTransformName
            = "PointCloudEngine.Transform.ScaleVector";

        /// <summary>
        /// Constant providing the Transform name for the Scale transform field.
        /// </summary>
        public const string ScaleTransformName
            = "PointCloudEngine.Transform.Scale";

        /// <summary>
        /// Constant providing the Transform name for the RotationQuaternion transform field.
        /// </summary>
        public const string RotationQuaternionTransformName
            = "PointCloudEngine.Transform.RotationQuaternion";

        /// <summary>
        /// Constant providing the Metadata name for the primary Window metadata field.
        /// </summary>
        public const string PrimaryWindowMetadataName
            = "PointCloudEngine.Metadata.PrimaryWindow";
        #endregion

        #region Private Fields
        /// <summary>
        /// Transform-type identifiers are stored once and handed out as the same object, not cloned
        /// like the FieldDescription fields below.
        /// </summary>
        private static readonly Identifier _Location3DTransformType = (Identifier)Location3DTransformTypeName;

        private static readonly Identifier _UnitVector3DTransformType = (Identifier)UnitVector3DTransformTypeName;

        private static readonly Identifier _Vector3DTransformType = (Identifier)Vector3DTransformTypeName;

        private static readonly Identifier _PolarTransformType = (Identifier)PolarTransformTypeName;

        private static readonly Identifier _BoundingBoxTransformType = (Identifier)BoundingBoxTransformTypeName;

        private static readonly Identifier _GeometricScalarTransformType = (Identifier)GeometricScalarTransformTypeName;

        /// <summary>
        /// This initializer reads the public Location3DTransformType property, which returns
        /// _Location3DTransformType. It only gets a non-null value because that field is declared,
        /// and so initialized, earlier in this file. Keep the transform-type fields above every
        /// field that uses them.
        /// </summary>
        private static readonly FieldDescription _Location3DProperty =
            new FieldDescription(new Identifier(Location3DPropertyName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false, Location3DTransformType);

        private static readonly FieldDescription _NormalProperty =
            new FieldDescription(new Identifier(NormalPropertyName), TypeInfoFactory.GetTypeInfo(typeof(NVFloat3D)), false, UnitVector3DTransformType);

        private static readonly FieldDescription _IntensityProperty =
            new FieldDescription(new Identifier(IntensityPropertyName), TypeInfoFactory.GetTypeInfo(typeof(short)), false);

        private static readonly FieldDescription _ColorProperty =
            new FieldDescription(new Identifier(ColorPropertyName), TypeInfoFactory.GetTypeInfo(typeof(NVRgb)), false);

        private static readonly FieldDescription _GridIndex2DProperty =
            new FieldDescription(new Identifier(GridIndex2DPropertyName), TypeInfoFactory.GetTypeInfo(typeof(NVInt2D)), false);

        private static readonly FieldDescription _ReturnIndexProperty =
            new FieldDescription(new Identifier(ReturnIndexPropertyName), TypeInfoFactory.GetTypeInfo(typeof(byte)), false);

        /// <summary>
        /// This is a service description flag of type bool, not a per-point property. It sits among
        /// the properties only because it shares the same copy-on-read pattern.
        /// </summary>
        private static readonly FieldDescription _IsVisualizationComponentServiceDescription =
            new FieldDescription(new Identifier(IsVisualizationComponentServiceDescriptionName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

        /// <summary>
        /// IntensityProperty returns a clone of _IntensityProperty, so _IntensityProperty must stay
        /// declared above this line. If it were moved below, the clone would run on a null field
        /// and type initialization would fail.
        /// </summary>
        private static readonly FieldDescription _IntensityBoundsMetadata =
            FieldToBoundsField(IntensityProperty, null, null);

        private static readonly FieldDescription _BoundingBoxMetadata =
            new FieldDescription(new Identifier(BoundingBoxMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVBox3D)), false, BoundingBoxTransformType);

        /// <summary>
        /// UnitsToMeters metadata and option share the value type double and the GeometricScalar
        /// transform kind. Only their keys differ, so a value can be moved between the two.
        /// </summary>
        private static readonly FieldDescription _UnitsToMetersMetadata =
            new FieldDescription(new Identifier(UnitsToMetersMetadataName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        private static readonly FieldDescription _UnitsToMetersOption =
            new FieldDescription(new Identifier(UnitsToMetersOptionName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        private static readonly FieldDescription _ScannerNameMetadata =
            new FieldDescription(new Identifier(ScannerNameMetadataName), TypeInfoFactory.GetTypeInfo(typeof(string)), false);

        private static readonly FieldDescription _ScannerManufacturerMetadata =
            new FieldDescription(new Identifier(ScannerManufacturerMetadataName), TypeInfoFactory.GetTypeInfo(typeof(string)), false);

        private static readonly FieldDescription _ScannerModelMetadata =
            new FieldDescription(new Identifier(ScannerModelMetadataName), TypeInfoFactory.GetTypeInfo(typeof(string)), false);

        private static readonly FieldDescription _ScannerVersionMetadata =
            new FieldDescription(new Identifier(ScannerVersionMetadataName), TypeInfoFactory.GetTypeInfo(typeof(string)), false);

        private static readonly FieldDescription _ScannerFirmwareVersionMetadata =
            new FieldDescription(new Identifier(ScannerFirmwareVersionMetadataName), TypeInfoFactory.GetTypeInfo(typeof(string)), false);

        /// <summary>
        /// Point representation error and encoding accuracy exist as both metadata and option
        /// fields, all typed double with the GeometricScalar transform. Keep the four definitions
        /// matched if one of them changes.
        /// </summary>
        private static readonly FieldDescription _PointRepresentationErrorMetadata =
            new FieldDescription(new Identifier(PointRepresentationErrorMetadataName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        /// <summary>
        /// The key for this field ends in "PointEncodingAccuracyMetadata", not
        /// "PointEncodingAccuracy" like the option field. The string constant is the identity, so
        /// it must not be edited to match.
        /// </summary>
        private static readonly FieldDescription _PointEncodingAccuracyMetadata =
            new FieldDescription(new Identifier(PointEncodingAccuracyMetadataName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        private static readonly FieldDescription _PointRepresentationErrorOption =
            new FieldDescription(new Identifier(PointRepresentationErrorOptionName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        private static readonly FieldDescription _PointEncodingAccuracyOption =
            new FieldDescription(new Identifier(PointEncodingAccuracyOptionName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        private static readonly FieldDescription _PointCloudBlockSplatRadiusMetadata =
            new FieldDescription(new Identifier(PointCloudBlockSplatRadiusMetadataName), TypeInfoFactory.GetTypeInfo(typeof(double)), false);

        private static readonly FieldDescription _MaximumReturnCountMetadata =
            new FieldDescription(new Identifier(MaximumReturnCountMetadataName), TypeInfoFactory.GetTypeInfo(typeof(byte)), false);

        private static readonly FieldDescription _IsTiltCorrectedMetadata =
            new FieldDescription(new Identifier(IsTiltCorrectedMetadataName), TypeInfoFactory.GetTypeInfo(typeof(bool)), false);

        /// <summary>
        /// Assigned in the static constructor, because its TypeInfo needs MaxValue set first.
        /// </summary>
        private static readonly FieldDescription _RasterOrderMetadata;

        private static readonly FieldDescription _RasterOrderOption;

        private static readonly FieldDescription _PolarOriginMetadata =
            new FieldDescription(new Identifier(PolarOriginMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false, Location3DTransformType);

        private static readonly FieldDescription _PolarAxisMetadata =
            new FieldDescription(new Identifier(PolarAxisMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false, UnitVector3DTransformType);

        private static readonly FieldDescription _AzimuthAxisMetadata =
            new FieldDescription(new Identifier(AzimuthAxisMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false, UnitVector3DTransformType);

        private static readonly FieldDescription _SplitColumnIndexMetadata =
            new FieldDescription(new Identifier(SplitColumnIndexMetadataName), TypeInfoFactory.GetTypeInfo(typeof(int)), false);

        private static readonly FieldDescription _SplitRowIndexMetadata =
            new FieldDescription(new Identifier(SplitRowIndexMetadataName), TypeInfoFactory.GetTypeInfo(typeof(int)), false);

        private static readonly FieldDescription _AngularDeviationsMetadata =
            new FieldDescription(new Identifier(AngularDeviationsMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble2D)), false);

        private static readonly FieldDescription _GridRangeMetadata =
            new FieldDescription(new Identifier(GridRangeMetadataName), TypeInfoFactory.GetTypeInfo(typeof(NVIntBox2D)), false);

        private static readonly FieldDescription _PointSpacingLimitConstraint =
            new FieldDescription(new Identifier(PointSpacingLimitConstraintName), TypeInfoFactory.GetTypeInfo(typeof(double)), false, GeometricScalarTransformType);

        /// <summary>
        /// Unlike PointSpacingLimit, this limit has no transform type, so a geometric scale applied
        /// to the cloud leaves its value as given.
        /// </summary>
        private static readonly FieldDescription _PointProjectionErrorLimitQueryConstraint =
            new FieldDescription(new Identifier(PointProjectionErrorLimitQueryConstraintName), TypeInfoFactory.GetTypeInfo(typeof(double)), false);

        /// <summary>
        /// The value type is a Collection template over NVViewport, so this constraint takes any
        /// number of viewports rather than a single one.
        /// </summary>
        private static readonly FieldDescription _ViewportID =
            new FieldDescription(new Identifier(ViewportQueryConstraintName), TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.Collection, TypeInfoFactory.GetTypeInfo(typeof(NVViewport))), false);

        /// <summary>
        /// All geometric filters below use the Location3D transform kind, so their shapes are
        /// transformed like point positions. The one exception is PolarBounds, which uses Polar.
        /// </summary>
        private static readonly FieldDescription _SphereFilter =
            new FieldDescription(new Identifier(SphereFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVSphere)), false, _Location3DTransformType);

        private static readonly FieldDescription _ConeFilter =
            new FieldDescription(new Identifier(ConeFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVCone)), false, _Location3DTransformType);

        private static readonly FieldDescription _AxisAlignedBoxFilter =
            new FieldDescription(new Identifier(AxisAlignedBoxFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVBox3D)), false, _Location3DTransformType);

        private static readonly FieldDescription _CylinderFilter =
            new FieldDescription(new Identifier(CylinderFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVCylinder)), false, _Location3DTransformType);

        private static readonly FieldDescription _HalfspaceFilter =
            new FieldDescription(new Identifier(HalfspaceFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVPlane)), false, _Location3DTransformType);

        /// <summary>
        /// The plural filters use ICollection of the single shape type, so a caller can supply many
        /// planes under one key.
        /// </summary>
        private static readonly FieldDescription _HalfspacesFilter =
            new FieldDescription(new Identifier(HalfspacesFilterName), TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVPlane>)), false, _Location3DTransformType);

        private static readonly FieldDescription _SlicePlaneFilter =
            new FieldDescription(new Identifier(SlicePlaneFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVSlicePlane)), false, _Location3DTransformType);

        private static readonly FieldDescription _SlicePlanesFilter =
            new FieldDescription(new Identifier(SlicePlanesFilterName), TypeInfoFactory.GetTypeInfo(typeof(ICollection<NVSlicePlane>)), false, _Location3DTransformType);

        /// <summary>
        /// This one definition backs the PolarBoundsFilter, PolarBoundsOption and
        /// PolarBoundsMetadata getters. Their three key constants hold the same text.
        /// </summary>
        private static readonly FieldDescription _PolarBoundsFilter =
            new FieldDescription(new Identifier(PolarBoundsFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVBox3D)), false, _PolarTransformType);

        private static readonly FieldDescription _ArbitraryFenceFilter =
            new FieldDescription(new Identifier(ArbitraryFenceFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVArbitraryFence)), false, _Location3DTransformType);

        private static readonly FieldDescription _CircularFenceFilter =
            new FieldDescription(new Identifier(CircularFenceFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVCircularFence)), false, _Location3DTransformType);

        private static readonly FieldDescription _InfiniteConeFilter =
            new FieldDescription(new Identifier(InfiniteConeFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVInfiniteCone)), false, _Location3DTransformType);

        private static readonly FieldDescription _TorusFilter =
            new FieldDescription(new Identifier(TorusFilterName), TypeInfoFactory.GetTypeInfo(typeof(NVTorus)), false, _Location3DTransformType);

        /// <summary>
        /// The transform fields carry no transform type of their own. They describe the transform
        /// rather than a value that gets transformed.
        /// </summary>
        private static readonly FieldDescription _TranslationTransform =
            new FieldDescription(new Identifier(TranslationTransformName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false);

        private static readonly FieldDescription _ScaleVectorTransform =
            new FieldDescription(new Identifier(ScaleVectorTransformName), TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), false);

        private static readonly FieldDescription _ScaleTransform =
            new FieldDescription(new Identifier(ScaleTransformName), TypeInfoFactory.GetTypeInfo(typeof(double)), false);

        private static readonly FieldDescription _RotationQuaternionTransform =
            new FieldDescription(new Identifier(RotationQuaternionTransformName), TypeInfoFactory.GetTypeInfo(typeof(NVQuaternion)), false);

        /// <summary>
        /// This is kept as a field, unlike the local RasterOrder type. It is assigned in the static
        /// constructor before _PrimaryWindowMetadata, which uses it.
        /// </summary>
        private static readonly TypeInfo _PrimaryWindowMetadataType;

        private static readonly FieldDescription _PrimaryWindowMetadata;
        #endregion

        #region Static Constructor
        /// <summary>
        /// Field initializers run in the order they are written, and all of them finish before this
        /// body runs. That means every field declared above is already set here. The two enum-typed
        /// fields are built here because each needs a TypeInfo with MaxValue set, which an
        /// initializer expression cannot do.
        /// </summary>
        static WellKnownFields()
        {
            // RasterOrder metadata and RasterOrder option are both built from this one TypeInfo
            // object. MaxValue must therefore be assigned before either FieldDescription is
            // created, and any later change to it would apply to both.
            TypeInfo rasterOrderType = TypeInfoFactory.GetTypeInfo(typeof(ApiEnum));
            // This caps RasterOrder values at 5, so together with the lowest enum value it bounds
            // the accepted range for both fields.
            rasterOrderType.MaxValue = 5;
            _RasterOrderMetadata = new FieldDescription(new Identifier(RasterOrderMetadataName), rasterOrderType, false);
            _RasterOrderOption = new FieldDescription(new Identifier(RasterOrderOptionName), rasterOrderType, false);

            // PrimaryWindow gets its own ApiEnum TypeInfo, separate from the RasterOrder one, so
            // its cap of 1 cannot affect RasterOrder.
            _PrimaryWindowMetadataType = TypeInfoFactory.GetTypeInfo(typeof(ApiEnum));
            _PrimaryWindowMetadataType.MaxValue = 1;
            _PrimaryWindowMetadata = new FieldDescription(new Identifier(PrimaryWindowMetadataName), _PrimaryWindowMetadataType, false);
        }
        #endregion

        #region Private Constructor
        /// <summary>
        /// This is protected rather than private so that derived field catalogues can extend this
        /// class. All members here are static, so no instance state exists.
        /// </summary>
        protected WellKnownFields()
        { 
        }
        #endregion

        #region Predefined Transforms
        /// <summary>
        /// Provides the predefined Location3D transform type.
        /// </summary>
        public static Identifier Location3DTransformType
        {
            // Unlike the field getters, this returns the stored Identifier object itself, with no
            // copy made.
            get { return _Location3DTransformType; }
        }

        /// <summary>
        /// Provides the predefined UnitVector3D transform type.
        /// </summary>
        public static Identifier UnitVector3DTransformType
        {
            get { return _UnitVector3DTransformType; }
        }

        /// <summary>
        /// Provides the predefined Vector3D transform type.
        /// </summary>
        public static Identifier Vector3DTransformType
        {
            get { return _Vector3DTransformType; }
        }

        /// <summary>
        /// Provides the predefined Polar transform type.
        /// </summary>
        public static Identifier PolarTransformType
        {
            get { return _PolarTransformType; }
        }

        /// <summary>
        /// Provides the predefined BoundingBox transform type.
        /// </summary>
        public static Identifier BoundingBoxTransformType
        {
            get { return _BoundingBoxTransformType; }
        }

        /// <summary>
        /// Provides the predefined GeometricScalar transform type.
        /// </summary>
        public static Identifier GeometricScalarTransformType
        {
            get { return _GeometricScalarTransformType; }
        }
        #endregion

        #region Predefined Properties
        /// <summary>
        /// Provides a copy of the predefined Location3D property field.
        /// </summary>
        public static FieldDescription Location3DProperty
        {
            // Each getter returns a fresh clone, so a caller that edits the returned description
            // cannot change the shared static definition. This also means reference equality
            // between two reads is never true.
            get { return (FieldDescription)_Location3DProperty.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Normal property field.
        /// </summary>
        public static FieldDescription NormalProperty
        {
            get { return (FieldDescription)_NormalProperty.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Intensity property field.
        /// </summary>
        public static FieldDescription IntensityProperty
        {
            get { return (FieldDescription)_IntensityProperty.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Color property field.
        /// </summary>
        public static FieldDescription ColorProperty
        {
            get { return (FieldDescription)_ColorProperty.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined GridIndex2D property field.
        /// </summary>
        public static FieldDescription GridIndex2DProperty
        {
            get { return (FieldDescription)_GridIndex2DProperty.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined ReturnIndex property field.
        /// </summary>
        public static FieldDescription ReturnIndexProperty
        {
            get { return (FieldDescription)_ReturnIndexProperty.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined IsVisualizationComponent service description field.
        /// </summary>
        public static FieldDescription IsVisualizationComponentServiceDescription
        {
            get { return (FieldDescription)_IsVisualizationComponentServiceDescription.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Intensity bounds metadata field.
        /// </summary>
        public static FieldDescription IntensityBoundsMetadata
        {
            get { return (FieldDescription)_IntensityBoundsMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Bounding Box metadata field.
        /// </summary>
        public static FieldDescription BoundingBoxMetadata
        {
            get { return (FieldDescription)_BoundingBoxMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined UnitsToMeters metadata field.
        /// </summary>
        public static FieldDescription UnitsToMetersMetadata
        {
            get { return (FieldDescription)_UnitsToMetersMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined UnitsToMeters option field.
        /// </summary>
        public static FieldDescription UnitsToMetersOption
        {
            get { return (FieldDescription)_UnitsToMetersOption.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined scanner name metadata field.
        /// </summary>
        public static FieldDescription ScannerNameMetadata
        {
            get { return (FieldDescription)_ScannerNameMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined scanner manufacturer metadata field.
        /// </summary>
        public static FieldDescription ScannerManufacturerMetadata
        {
            get { return (FieldDescription)_ScannerManufacturerMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined scanner model metadata field.
        /// </summary>
        public static FieldDescription ScannerModelMetadata
        {
            get { return (FieldDescription)_ScannerModelMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined scanner version metadata field.
        /// </summary>
        public static FieldDescription ScannerVersionMetadata
        {
            get { return (FieldDescription)_ScannerVersionMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined scanner firmware version metadata field.
        /// </summary>
        public static FieldDescription ScannerFirmwareVersionMetadata
        {
            get { return (FieldDescription)_ScannerFirmwareVersionMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Point Representation Error metadata field 
        /// </summary>
        public static FieldDescription PointRepresentationErrorMetadata
        {
            get { return (FieldDescription)_PointRepresentationErrorMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Point Encoding Accuracy metadata field 
        /// </summary>
        public static FieldDescription PointEncodingAccuracyMetadata
        {
            get { return (FieldDescription)_PointEncodingAccuracyMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Point Representation Error option field 
        /// </summary>
        public static FieldDescription PointRepresentationErrorOption
        {
            get { return (FieldDescription)_PointRepresentationErrorOption.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Point Encoding Accuracy option field 
        /// </summary>
        public static FieldDescription PointEncodingAccuracyOption
        {
            get { return (FieldDescription)_PointEncodingAccuracyOption.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Point Cloud Block Splat Radius metadata field.
        /// </summary>
        public static FieldDescription PointCloudBlockSplatRadiusMetadata
        {
            get { return (FieldDescription)_PointCloudBlockSplatRadiusMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Maximum Return Count metadata field.
        /// </summary>
        public static FieldDescription MaximumReturnCountMetadata
        {
            get { return (FieldDescription)_MaximumReturnCountMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined IsTiltCorrected metadata field.
        /// </summary>
        public static FieldDescription IsTiltCorrectedMetadata
        {
            get { return (FieldDescription)_IsTiltCorrectedMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined RasterOrder metadata field.
        /// </summary>
        public static FieldDescription RasterOrderMetadata
        {
            // RasterOrder metadata and option clones both carry a TypeInfo capped at 5.
            get { return (FieldDescription)_RasterOrderMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined RasterOrder option field.
        /// </summary>
        public static FieldDescription RasterOrderOption
        {
            get { return (FieldDescription)_RasterOrderOption.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Polar Origin metadata field.
        /// </summary>
        public static FieldDescription PolarOriginMetadata
        {
            get { return (FieldDescription)_PolarOriginMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Polar Axis metadata field.
        /// </summary>
        public static FieldDescription PolarAxisMetadata
        {
            get { return (FieldDescription)_PolarAxisMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Azimuth Axis metadata field.
        /// </summary>
        public static FieldDescription AzimuthAxisMetadata
        {
            get { return (FieldDescription)_AzimuthAxisMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined SplitColumnIndex metadata field.
        /// </summary>
        public static FieldDescription SplitColumnIndexMetadata
        {
            get { return (FieldDescription)_SplitColumnIndexMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined SplitRowIndex metadata field.
        /// </summary>
        public static FieldDescription SplitRowIndexMetadata
        {
            get { return (FieldDescription)_SplitRowIndexMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined AngularDeviations metadata field.
        /// </summary>
        public static FieldDescription AngularDeviationsMetadata
        {
            get { return (FieldDescription)_AngularDeviationsMetadata.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined GridRange metadata field.
        /// </summary>
        public static FieldDescription GridRangeMetadata
        {
            get { return (FieldDescription)_GridRangeMetadata.Clone(); }
        }
        #endregion

        #region Predefined Constraints
        /// <summary>
        /// Provides a copy of the predefined PointSpacingLimit constraint.
        /// </summary>
        public static FieldDescription PointSpacingLimitConstraint
        {
            get { return (FieldDescription)_PointSpacingLimitConstraint.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined PointProjectionErrorLimitQueryConstraint constraint.
        /// </summary>
        public static FieldDescription PointProjectionErrorLimitQueryConstraint
        {
            get { return (FieldDescription)_PointProjectionErrorLimitQueryConstraint.Clone(); }
        }
        #endregion

        #region Predefined Filters
        /// <summary>
        /// Provides a copy of the predefined Sphere filter field.
        /// </summary>
        public static FieldDescription SphereFilter
        {
            get { return (FieldDescription)_SphereFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Cone filter field.
        /// </summary>
        public static FieldDescription ConeFilter
        {
            get { return (FieldDescription)_ConeFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined AxisAlignedBox filter field.
        /// </summary>
        public static FieldDescription AxisAlignedBoxFilter
        {
            get { return (FieldDescription)_AxisAlignedBoxFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Cylinder filter field.
        /// </summary>
        public static FieldDescription CylinderFilter
        {
            get { return (FieldDescription)_CylinderFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Halfspace filter field.
        /// </summary>
        public static FieldDescription HalfspaceFilter
        {
            get { return (FieldDescription)_HalfspaceFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Halfspaces filter field.
        /// </summary>
        public static FieldDescription HalfspacesFilter
        {
            get { return (FieldDescription)_HalfspacesFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined SlicePlane filter field.
        /// </summary>
        public static FieldDescription SlicePlaneFilter
        {
            get { return (FieldDescription)_SlicePlaneFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined SlicePlanes filter field.
        /// </summary>
        public static FieldDescription SlicePlanesFilter
        {
            get { return (FieldDescription)_SlicePlanesFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined PolarBounds filter field.
        /// </summary>
        [Obsolete]
        public static FieldDescription PolarBoundsFilter
        {
            // This getter and the two below all clone _PolarBoundsFilter, so the three return
            // equal descriptions with the same key, type and Polar transform.
            get { return (FieldDescription)_PolarBoundsFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined PolarBounds option field.
        /// </summary>
        public static FieldDescription PolarBoundsOption
        {
            get { return (FieldDescription)_PolarBoundsFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined PolarBounds metadata field.
        /// </summary>
        public static FieldDescription PolarBoundsMetadata
        {
            get { return (FieldDescription)_PolarBoundsFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined ArbitraryFence filter field.
        /// </summary>
        public static FieldDescription ArbitraryFenceFilter
        {
            get { return (FieldDescription)_ArbitraryFenceFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined CircularFence filter field.
        /// </summary>
        public static FieldDescription CircularFenceFilter
        {
            get { return (FieldDescription)_CircularFenceFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined InfiniteCone filter field.
        /// </summary>
        public static FieldDescription InfiniteConeFilter
        {
            get { return (FieldDescription)_InfiniteConeFilter.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Torus filter field.
        /// </summary>
        public static FieldDescription TorusFilter
        {
            get { return (FieldDescription)_TorusFilter.Clone(); }
        }

        #endregion

        #region Predefined Query Constraint
        /// <summary>
        /// Provides a copy of the predefined viewport query constraint.
        /// </summary>
        public static FieldDescription ViewportQueryConstraint
        {
            // The backing field is named _ViewportID, but it holds the viewport query constraint
            // defined under ViewportQueryConstraintName.
            get { return (FieldDescription)_ViewportID.Clone(); }
        }
        #endregion

        #region Predefined Transforms
        /// <summary>
        /// Provides a copy of the predefined Translation transform.
        /// </summary>
        public static FieldDescription TranslationTransform
        {
            get { return (FieldDescription)_TranslationTransform.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined ScaleVector transform.
        /// </summary>
        public static FieldDescription ScaleVectorTransform
        {
            get { return (FieldDescription)_ScaleVectorTransform.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined Scale transform.
        /// </summary>
        public static FieldDescription ScaleTransform
        {
            get { return (FieldDescription)_ScaleTransform.Clone(); }
        }

        /// <summary>
        /// Provides a copy of the predefined RotationQuaternion transform.
        /// </summary>
        public static FieldDescription RotationQuaternionTransform
        {
            get { return (FieldDescription)_RotationQuaternionTransform.Clone(); }
        }
        #endregion

        #region Predefined Miscellaneous Fields
        /// <summary>
        /// Provides a copy of the predefined PrimaryWindow metadata field.
        /// </summary>
        public static FieldDescription PrimaryWindowMetadata
        {
            // PrimaryWindow values are limited to a MaxValue of 1 by the TypeInfo set in the
            // static constructor.
            get { return (FieldDescription)_PrimaryWindowMetadata.Clone(); }
        }
        #endregion
    }
}

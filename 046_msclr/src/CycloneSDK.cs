/*
 * Holds the provider-name strings that tag delegated data providers, plus static factories that
 * build camera sensors, RGB images, point clouds and scanworlds from plain parameters. The image
 * and point-cloud factories do not take pixel or point bytes. They wrap a caller-supplied
 * data-provider creator and identifier in chunked memory streaming properties, so the bytes are
 * pulled later from whatever enumerator that creator returns for the identifier. The scanworld
 * factory packs scanner model, scanner id, scan time and path into one metadata record and hands
 * it, with the images, point cloud and depth buffer, to the scanworld constructor.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Wrapper class that contains a marker type for identifying LGS data providers with.
/// </summary>
public class CycloneSDKDataProviderDefinitions
{
    /// <summary>
    /// The data provider creator compares each of these values, ignoring case, with the provider
    /// name looked up for an identifier, so changing a value changes which enumerator that
    /// identifier receives.
    /// </summary>
    public static string IRRgbImageName = "IRRgbImage";
    public static string IRTruviewScanworldProperties3DName = "TruViewScanworldProperties3D";
    public static string IRTruviewPointSetProperties3DName = "TruViewPointSetProperties3D";

    /// <summary>
    /// This scanworld name and the point-set name below both select the plain property enumerator,
    /// just as the two names above both select the other property enumerator.
    /// </summary>
    public static string IRScanworldProperties3DName = "NormalScanworldProperties3D";
    public static string IRPointSetProperties3DName = "NormalPointSetProperties3D";
    /// <summary>
    /// Selects the per-face depth enumerator.
    /// </summary>
    public static string IRScreenDepthPerFaceProperties3DName = "TruViewScreenDepthPerFaceProperties3D";
    public static string IRScanworldName = "IRScanworld";
}

/// <summary>
/// Model Factory to be used exclusively in the CycloneSDK. Allows the library to construct Cyclone Models without size or version issues.
/// </summary>
class CycloneSDKModelFactory
{
  /// <summary>
  /// The two distortion tuples each become a new two-element list in X, Y order, and the transform
  /// is stored unchanged as the pose; width and height are copied with no range check.
  /// </summary>
  public static SelviZa.Cyclone.NVPosedImageSensor CreateNVPosedCameraSensor(Double focalRatio, SelviZa.ApiFramework.Tuples.NVDouble2D imageCenter, Double horizontalScale, SelviZa.ApiFramework.Tuples.NVDouble2D radialDistortionFactors, SelviZa.ApiFramework.Tuples.NVDouble2D tangentialDistortionFactors, SelviZa.ApiFramework.Properties.NVTransform worldToCameraTransform, Int32 width, Int32 height)
  {
    var cameraSensor = new SelviZa.Cyclone.NVPosedImageSensor();
    cameraSensor.Camera = new SelviZa.Cyclone.NVImageSensor();
    cameraSensor.Camera.FocalRatio = focalRatio;
    cameraSensor.Camera.ImageCenter = imageCenter;
    cameraSensor.Camera.HorizontalScale = horizontalScale;
    cameraSensor.Camera.RadialDistortion = new System.Collections.Generic.List<double>();
    cameraSensor.Camera.RadialDistortion.Add(radialDistortionFactors.X);
    cameraSensor.Camera.RadialDistortion.Add(radialDistortionFactors.Y);
    cameraSensor.Camera.TangentialDistortion = new System.Collections.Generic.List<double>();
    cameraSensor.Camera.TangentialDistortion.Add(tangentialDistortionFactors.X);
    cameraSensor.Camera.TangentialDistortion.Add(tangentialDistortionFactors.Y);
    cameraSensor.Pose = worldToCameraTransform;
    cameraSensor.Camera.Width = width;
    cameraSensor.Camera.Height = height;
    return cameraSensor;
  }
  /// <summary>
  /// The streaming properties carry the RGB pixel element type, the creator and the identifier, and
  /// the metadata is an empty named-value set, so the image knows only its size until its data is
  /// enumerated.
  /// </summary>
  public static SelviZa.Cyclone.IRRgbImage CreateRgbImage(SelviZa.ApiFramework.Core.Identifier identifier, SelviZa.ApiFramework.Core.TransactionSupportType transactionSupportType, SelviZa.ScanningModel.CodecsFramework.IDelegatedDataProviderCreator dataProviderCreator, Int32 width, Int32 height)
  {
    var properties = new SelviZa.ScanningModel.CodecsFramework.DelegatedChunkedMemoryStreamingProperties
      (SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(SelviZa.PointCloudEngine.Images.NVRgb)), dataProviderCreator, identifier);
    var namedValues = new SelviZa.ApiFramework.Core.NVElementaryNamedValues();
    return new SelviZa.ScanningModel.RgbImage(properties, width, height, identifier, namedValues);
  }
  public static SelviZa.CyclonePrivate.IRDepthBufferScanworld CreateScanworld(SelviZa.ApiFramework.Core.Identifier location, SelviZa.ApiFramework.Core.TransactionSupportType transactionSupportType, String scanworldName, String scannerModel, String scannerId, String scanworldPath, SelviZa.ApiFramework.Core.Timestamp scanDate, ICollection<SelviZa.Cyclone.NVPosedImages> images, SelviZa.PointCloudEngine.PointClouds.IRProperties3D pointCloud, SelviZa.ApiFramework.Properties.IRPropertyContainer screenDepthBuffer)
  {
    // Four metadata fields are set: scanner model, scanner id, scanDate as creation time, and
    // scanworldPath as the object context field.
    var metadata = new SelviZa.ApiFramework.Core.NVElementaryNamedValuesEx();
                metadata.AddField(SelviZa.PointCloudEngine.WellKnownFields.ScannerModelMetadata, scannerModel);
                metadata.AddField(SelviZa.SDK.TruViewPublish.WellKnownFields.ScannerIDMetadata, scannerId);
                metadata.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.CreationTimeMetadata, scanDate);
                metadata.AddField(SelviZa.Cyclone.WellKnownFields.ObjectContextField, scanworldPath);

    
    return new SelviZa.SDK.TruViewPublish.Cyclone.TruViewPublishScanworld(location, metadata, transactionSupportType, images, pointCloud, screenDepthBuffer, scanworldName);
  }
  public static SelviZa.CyclonePrivate.IRDepthBufferScanworld CreateScanworld(SelviZa.ApiFramework.Core.Identifier location, SelviZa.ApiFramework.Core.TransactionSupportType transactionSupportType, String scanworldName, String scannerModel, String scannerId, String scanworldPath, System.DateTime scanDate, ICollection<SelviZa.Cyclone.NVPosedImages> images, SelviZa.PointCloudEngine.PointClouds.IRProperties3D pointCloud, SelviZa.ApiFramework.Properties.IRPropertyContainer screenDepthBuffer)
  {
    // Only the time changes form, from DateTime to the framework timestamp; every other argument
    // is forwarded as given.
    return CreateScanworld(location, transactionSupportType, scanworldName, scannerModel, scannerId, scanworldPath, new SelviZa.ApiFramework.Core.Timestamp(scanDate), images, pointCloud, screenDepthBuffer);
  }
  public static SelviZa.PointCloudEngine.PointClouds.IRProperties3D CreatePointCloud(SelviZa.ApiFramework.Core.Identifier identifier, Int32 pointCount, SelviZa.ApiFramework.Core.TransactionSupportType transactionSupportType, SelviZa.ScanningModel.CodecsFramework.IDelegatedDataProviderCreator dataProviderCreator, Boolean hasLocation, Boolean hasColor)
  {
    //Build the Type Info
    var fieldList = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(SelviZa.ApiFramework.Core.NVPrimitiveNamedValuesEx));

    // Fields start from the primitive named-value type info and grow only by the flags. With both
    // flags false the record keeps just the base fields, and with both true location is added
    // before color.
    if(hasLocation)
    {
      fieldList.AddField(SelviZa.PointCloudEngine.WellKnownFields.Location3DProperty);
    }

    if(hasColor)
    {
      fieldList.AddField(SelviZa.PointCloudEngine.WellKnownFields.ColorProperty);
    }
    var streamingProperties = new SelviZa.ScanningModel.CodecsFramework.DelegatedChunkedMemoryStreamingProperties(fieldList, dataProviderCreator, identifier);

    //Build the Metadata
    var masterIdentifier = new SelviZa.ApiFramework.Core.Identifier("masterIdentifier");
    var namedValues = new SelviZa.ApiFramework.Core.NVElementaryNamedValuesEx();
    // The point count goes into metadata as the record count; nothing here checks it against what
    // the provider later streams.
    namedValues.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.RecordCountMetadata, pointCount);

    return new SelviZa.ScanningModel.CodecsFramework.StreamProperties3D(streamingProperties, identifier, namedValues, masterIdentifier);
  }
}

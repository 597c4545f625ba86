namespace PceSampleApp
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.Core.Utilities;
    using SelviZa.ApiFramework.Properties;
    using SelviZa.ApiFramework.Properties.MutableTypes;
    using SelviZa.ApiFramework.Properties.Queries;
    using SelviZa.ApiFramework.Tuples;

    using SelviZa.Geometry;
    using SelviZa.LinearAlgebra;
    using SelviZa.PointCloudEngine;
    using SelviZa.PointCloudEngine.PointClouds;
    using SelviZa.PointCloudEngine.PointClouds.Utilities;

    using SelviZa.Exceptions;

    using PceSampleApp.SampleCode;

    using VectorT = SelviZa.LinearAlgebra.Vector3D;
    using PointT = SelviZa.LinearAlgebra.Point3D;
    using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

    /// <summary>
    /// This static class is to be used to handle the process of open, save, save as and close.
    /// </summary>
    public static class ReadWritePointCloud
    {
        /// <summary>
        /// Called when a new point cloud is about to be opened. This is called before the UI
        /// Explorer opens.
        /// </summary>
        /// <remarks>
        /// This is used to stop legacy point cloud rendering so that memory consumed
        /// by the legacy renderer is released before the new point cloud opens.
        /// </remarks>
        public delegate void OnOpenCallback();

        #region public_methods

        /// <summary>
        /// Opens a dialog to prompts users for a file name, opens the point cloud and returns it.
        /// </summary>
        /// <param name="onOpenCallback">Called when a new point cloud is about to be opened. This is called before the UI
        /// Explorer opens.</param>
        /// <param name="lastUsedFolder">Name of the last directory opened file dialogs navigated to.</param>
        /// <returns>Returns the opened point cloud</returns>
        public static IRProperties3D OpenPointCloudDialog(OnOpenCallback onOpenCallback, string lastUsedFolder)
        {
            // Builds the file dialog from the engine's list of readable formats, so only those
            // formats are offered to the user.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = lastUsedFolder;
            openFileDialog.Filter = PointCloudUtility.SupportedReadFileFormatsFilter();
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            IRProperties3D pointCloud = null;

            // Show file open dialog box.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The callback runs only after the user confirms a file and before the open
                // starts, so memory it releases is free before the new cloud loads.
                if (onOpenCallback != null)
                {
                    onOpenCallback();
                }

                try
                {
                    // Passes the basic relative location search rule as an open option to
                    // PointCloudUtility.Open.
                    NVElementaryNamedValuesEx options = new NVElementaryNamedValuesEx();
                    options.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.LocationSearchOption, LocationMappingRules1.BasicRelativeLocationSearch);

                    pointCloud = PointCloudUtility.Open(openFileDialog.FileName, options);

                    return pointCloud;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, string.Format(StringTable.Culture, StringTable.OpenFileError));
                }
            }

            return pointCloud;
        }

        /// <summary>
        /// Closes the point cloud, if not null.
        /// </summary>
        /// <param name="pointCloud">Point cloud to be closed.</param>
        public static void ClosePointCloud(IRProperties3D pointCloud)
        {
            // Passing null is allowed and does nothing, so callers may close without checking
            // first.
            if (pointCloud != null)
            {
                pointCloud.Dispose();
            }
        }

        /// <summary>
        /// Supported write formats, including formats that contain metadata.
        /// </summary>
        /// <param name="pointCloud">Pointcloud to save</param>
        /// <returns>String describing supported save as formats</returns>
        public static string SupportedWriteFormatsFilter(IRProperties3D pointCloud)
        {
            return PointCloudUtility.SupportedWriteFileFormatsFilter(pointCloud);
        }

        /// <summary>
        /// Saves the point cloud to the given filename.
        /// </summary>
        /// <param name="pointCloud">point cloud to save.</param>
        /// <param name="saveAsFilename">filename of destination.</param>
        /// <returns>Progress Monitor tracking of the save.Async() API.</returns>
        public static IVProgressMonitor SaveAs(IRProperties3D pointCloud, string saveAsFilename)
        {
            // The save runs asynchronously; the caller gets the monitor to track progress or wait
            // for the result.
            IVProgressMonitor progressMonitor =
                PointCloudUtility.MinimalSaveAs(pointCloud, saveAsFilename).Monitor;

            return progressMonitor;
        }

        /// <summary>
        /// Saves the point cloud described by the query to the given filename.
        /// </summary>
        /// <param name="query">query describing point cloud to save.</param>
        /// <param name="saveAsFilename">filename of destination.</param>
        /// <returns>Progress Monitor tracking of the save.Async() API.</returns>
        public static IVProgressMonitor SaveQueryAs(IRQuery query, string saveAsFilename)
        {
            // Like SaveAs, but the output is whatever the query selects rather than a whole point
            // cloud.
            IVProgressMonitor progressMonitor = PointCloudUtility.SaveQueryAs(query, saveAsFilename).Monitor;

            return progressMonitor;
        }
        #endregion public_methods

        #region public_functions

        /// <summary>
        /// Creates a random point cloud with points normally distributed about the center with 3 standard deviations taking
        /// up the entire width/length/height of the bounding box and builds it to the filename.
        /// </summary>
        /// <param name="pointCloudSize">number of points in the point cloud.</param>
        /// <param name="boundingBox">bounding box of the point cloud.</param>
        /// <param name="pointCloudFilename">filename of the point cloud.</param>
        /// <returns>Progress monitor of the build.</returns>
        public static IVProgressMonitor CreateRandomPointCloudFile(
            int pointCloudSize,
            Box3D boundingBox,
            string pointCloudFilename)
        {
            // The consistency of this method is to ensure that multiple runs of the sample will
            // result in the same output point cloud.
            Random randNumGen = new Random(pointCloudFilename.GetHashCode());

            // The standard deviation on each axis is a third of the half diagonal, so about three
            // deviations reach the box faces. For a 30 x 30 x 30 box the half diagonal is 15 per
            // axis, giving a deviation of 5.
            VectorT halfDiagonal = boundingBox.Diagonal / 2.0; // constructor copies
            VectorT center = (VectorT)boundingBox.Center;

            // Set the metadata inclduing the bounding box and the size
            // of the point cloud
            NVNamedValuesEx metadata = new NVNamedValuesEx();
            // The bounding box and record count are written as metadata up front, so readers can
            // get them without scanning the points.
            metadata.AddField(WellKnownFields.BoundingBoxMetadata, NamedValuesConverter.Box3DToNVBox3D(boundingBox));
            metadata.AddField((Identifier)"Standard.Metadata.RecordCount", pointCloudSize);

            // Instance of a TypeInfo class for this point type
            TypeInfo pointTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            // The field order, location then intensity, matches the layout of TutorialPointData
            // written below.
            pointTypeInfo.AddField(WellKnownFields.Location3DProperty);

            pointTypeInfo.AddField(WellKnownFields.IntensityProperty);

            // Create a builder with that type to fill the point cloud with points
            using (IRPropertyWriter builder = PointCloudUtility.CreateWriter(pointCloudFilename, pointTypeInfo))
            {
                builder.SetOptions(metadata);
                builder.Begin();

                // Points are written in chunks of up to 10000. For example, 25000 points are
                // written as 10000, 10000 and 5000.
                int BufferSize = 10000;
                ValueTypeArrayConverter<TutorialPointData> tmpArrayConverter = new ValueTypeArrayConverter<TutorialPointData>();

                // Fill it in with random points concentrated around the center
                var pointDatas = new TutorialPointData[BufferSize];
                // The struct is reused for every point, and each assignment into the array stores
                // a separate copy.
                TutorialPointData pointData = new TutorialPointData();

                var remainingCount = pointCloudSize;

                // If pointCloudSize is zero or negative, no points are written, but Begin and End
                // still run.
                while (remainingCount > 0)
                {
                    int thisSize = Math.Min(remainingCount, BufferSize);

                    for (int i = 0; i < thisSize; i++)
                    {
                        // Generate a random Gaussian distributed point with standard deviation equal to 1/3
                        // the dimensions of the point cloud bounding box and mean the center of the point 
                        // cloud bounding box
                        pointData._Point = PointT.Random(randNumGen, halfDiagonal) + center; // assignment copies

                        // Random.Next(255) returns 0 to 254, so intensities stay within that
                        // range.
                        pointData._Intensity = (short)randNumGen.Next(255);

                        // assignment of each field has to be exact copy so use = instead of Set(ref s)
                        // so refactoring tools don't change these confusing lines.
                        pointDatas[i] = pointData;
                    }

                    remainingCount -= thisSize;
                    // Only the first thisSize entries are passed on. Leftover entries from an
                    // earlier, larger chunk stay in the array but are not written.
                    tmpArrayConverter.ToBuilder(pointDatas, builder, thisSize);
                }

                // The build finishes asynchronously, and the returned monitor tracks its
                // completion.
                IVProgressMonitor progressMonitor = builder.End();
                return progressMonitor;
            }
        }

        /// <summary>Helper function tto get point cloud size</summary>
        /// <param name="pointCloud">Point cloud</param>
        /// <returns>point cloud size metadata value</returns>
        public static long GetPointCountMetaData(IRProperties3D pointCloud)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }
            NVElementaryNamedValues intrinsicMD = pointCloud.IntrinsicMetadata;

            // -1 means the cloud carries no record count metadata.
            long pointCount = -1;
            if (intrinsicMD != null)
            {
                //// Check whether the point count metadata is present
                if (intrinsicMD.HasNamedField((Identifier)"Standard.Metadata.RecordCount"))
                {
                    //// Get the point count metadata
                    pointCount = intrinsicMD.GetLongByName((Identifier)"Standard.Metadata.RecordCount");
                }
            }

            return pointCount;
        }

        /// <summary>Helper function tto get point cloud bounds</summary>
        /// <param name="pointCloud">Point cloud</param>
        /// <returns>point cloud bounds metadata value</returns>
        public static NVBox3D GetBoundingBoxMetaData(IRProperties3D pointCloud)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }
            NVElementaryNamedValues intrinsicMD = pointCloud.IntrinsicMetadata;

            // The default is a zero box at the origin, returned when there is no metadata or no
            // bounding box field.
            var bbox = new NVBox3D();
            
            // set to zero box
            bbox.Min = new NVDouble3D();
            bbox.Max = new NVDouble3D();
            bbox.Min.X = bbox.Min.Y = bbox.Min.Z = 0;
            bbox.Max.X = bbox.Max.Y = bbox.Max.Z = 0;

            if (intrinsicMD != null)
            {
                //// Check whether the point bounds metadata is present
                if (intrinsicMD.HasNamedField((Identifier)"PointCloudEngine.Metadata.BoundingBox"))
                {
                    //// Get the point bounds metadata
                    NVBox3D bounds = (NVBox3D)intrinsicMD.GetValueByName((Identifier)"PointCloudEngine.Metadata.BoundingBox");
                    // The metadata box replaces the zero box.
                    bbox = bounds;
                }
            }

            return bbox;
        }

        /// <summary>Helper function tto get point cloud intensity range</summary>
        /// <param name="pointCloud">Point cloud</param>
        /// <returns>point cloud intendity range metadata value</returns>
        public static NVBounds GetIntensityRangeMetaData(IRProperties3D pointCloud)
        {
            if (pointCloud == null) 
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }
            NVElementaryNamedValues intrinsicMD = pointCloud.IntrinsicMetadata;

            //// create empty (zero) NVPrimitiveBounds, when metadata is missing.
            NVBounds bounds = (NVBounds)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(WellKnownFields.IntensityBoundsMetadata.Type);

            if (intrinsicMD != null)
            {
                //// Check whether the intensity distribution metadata is present
                if (intrinsicMD.HasNamedField(WellKnownFields.IntensityBoundsMetadata.Name))
                {
                    //// Get the point bounds metadata
                    bounds = (NVBounds)intrinsicMD.GetValueByName(WellKnownFields.IntensityBoundsMetadata.Name);
                }
            }

            return bounds;
        }

        #endregion public_functions

        /// <summary>Tutorial point data for new data created by sample </summary>
        [StructLayout(LayoutKind.Explicit, Size = 26)]
        private struct TutorialPointData
        {
            [FieldOffset(0)] public PointT _Point;     ////position of a point
            [FieldOffset(24)] public short _Intensity;  ////intensity of the point
        }
   
        public static class StringConstants
        {
            public static string MetaDataProperties
            {
                get { return "metaDataProperties"; }
            }

            public static string PointCloud
            {
                get { return "pointCloud"; }
            }
        }   
    }
}

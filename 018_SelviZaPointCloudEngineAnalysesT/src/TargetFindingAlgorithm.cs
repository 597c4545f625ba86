using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.LinearAlgebra;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.Analyses.ColumnStream;
using SelviZa.PrivateUtilities.Collections;
using SelviZa.PointCloudEngine;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

    /// <summary>
    /// Column-window algorithm that streams scan columns and hands saddle point candidates found
    /// around each centre column to the target consumer.
    /// </summary>
    internal class TargetFindingAlgorithm : IColumnBasedAlgorithm
    {


        /// <summary>
        /// Window spans column offsets -20 to +20 inclusive, so 41 columns; Run always reports this
        /// as the number consumed.
        /// </summary>
        private const int _MaxColumns = 41;
        private const int _StartColumnIndex = -20;
        private const int _EndColumnIndex = +20;


        /// <summary>
        /// Contructor of the algorithm
        /// </summary>
        /// <param name="startWidth">Initial column width      
        /// Prescribes how many points the algorithm collects  
        /// before it slides through the column data        </param>
        /// <param name="maxWidth">Maximum column width
        /// </param>
        /// <param name="horizontalResolution">Scan horizontal resolution</param>
        /// <param name="targetConsumer">Target consumer component</param>
        public TargetFindingAlgorithm(int startWidth, int maxWidth, int horizontalResolution, TargetConsumer targetConsumer)
        {
            StartWidth = startWidth;
            MaxWidth = maxWidth;
            _ScanHorizontalResolution = horizontalResolution;
            _TargetConsumer = targetConsumer;
            _IsFirstColumn = true;
        }


        public System.Collections.Generic.ICollection<SelviZa.ApiFramework.Core.FieldDescription> InputFields
        {
            get { 
                return new System.Collections.Generic.List<ApiFramework.Core.FieldDescription> {
                    WellKnownFields.Location3DProperty, 
                    WellKnownFields.IntensityProperty 
                }; 
            }
        }


        /// <summary>
        /// Gets the initial column width
        /// </summary>
        public int StartWidth { get; private set; }

        /// <summary>
        /// Gets the maximum column width
        /// </summary>
        public int MaxWidth { get; private set; }

        /// <summary>
        /// Implementing interface function
        /// </summary>
        /// <param name="centerColumn"> The center column's ordinal number </param>
        /// <param name="centerListProvider">Columns accessor interface        
        /// Used for accessing bydirectional (top-down/bottom-up) columns</param>
        /// <returns>Maximum number of columns consumed 
        /// Expressed in range between 0 and MaxWidth</returns>
        public int Run(int centerColumn, CenterListProvider centerListProvider)
        {
            List<Point3D[]> locations = new List<Point3D[]>(MaxWidth);
            List<short[]> intensities = new List<short[]>(MaxWidth);

            // Accessing location columns
            ICenterList<Point3D[]> locCol = centerListProvider.GetLocation3D();

            // Accessing intensity columns
            ICenterList<short[]> intensityCol = centerListProvider.GetIntensity();

            // Get intensity range to be able to compute mean colors later
            Point3D[] dummy3;
            short[] dummy;

            // Only the centre column (offset 0) is scanned for the intensity range, so each call
            // adds the min and max of one column.
            if (intensityCol.TryGetValue(0, out dummy) == CenterListItemStatus.Valid)
            {
                // Starting at the opposite extremes means any real sample replaces them; an empty
                // column would report MaxValue as min and MinValue as max.
                short min = short.MaxValue;
                short max = short.MinValue;
                
                for (int i = 0; i < dummy.Length; i++)
                {
                    min = Math.Min(min, dummy[i]);
                    max = Math.Max(max, dummy[i]);
                }
                _TargetConsumer.AddIntensityRange(min, max);
            }

            // Any invalid column in the window abandons this centre without searching, yet still
            // returns 41 so the stream keeps advancing.
            for (int i = _StartColumnIndex; i <= _EndColumnIndex; i++)
            {
                if (locCol.TryGetValue(i, out dummy3) != CenterListItemStatus.Valid)
                    return _MaxColumns;
                locations.Add(dummy3);

                if (intensityCol.TryGetValue(i, out dummy) != CenterListItemStatus.Valid)
                    return _MaxColumns;
                intensities.Add(dummy);
            }


            // The finder is sized from the first full window's row count, so every later column is
            // assumed to have the same length.
            if (_IsFirstColumn)
            {
                _Finder = new SaddlePointFinder(_EndColumnIndex, (int)locations[0].Length, _MaxColumns, _ScanHorizontalResolution);
                _IsFirstColumn = false;
            }

            if (_Finder != null)
            {
                // The centre column ordinal is passed so candidates can be placed in scan
                // coordinates.
                var sdpts = _Finder.FindSaddlePoints(locations, intensities, centerColumn);

                // Empty or null results are not forwarded to the consumer.
                if (sdpts != null && sdpts.Count > 0)
                {
                    _TargetConsumer.AddSaddlePoints(sdpts);
                }
            }

            return _MaxColumns;
        }

        private readonly TargetConsumer _TargetConsumer;
        private readonly int _ScanHorizontalResolution;
        private SaddlePointFinder _Finder;

        private bool _IsFirstColumn;

    }
}

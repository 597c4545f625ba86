using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    /// <summary>
    /// Structure containing the 2d position and 3d position of measured target centers
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "short", Justification = ".")]
    [DebuggerDisplay("{_Center.X}, {_Center.Y}, {_Center.Z}")]
    public struct TargetCenterInfo
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="center">3d Target center in world cs</param>
        /// <param name="rowIndex">The row index of the target center</param>
        /// <param name="columnIndex">The column index of the target center</param>
        /// <param name="fitQuality">A value indicating the quality of the saddle point fit. 
        /// The range is 0 - 1. 1.0 indicates a perfect match, and 0.0 refers to a bad quality fit.</param>
        /// <param name="horizontalResolution">The horizontal resolution as Hz field of view for the scan the target is from</param>
        /// <param name="verticalResolution">The vertical resolution as Hz field of view for the scan the target is from</param>
        /// <param name="intensityNeighborhood">The intensity neighborhood of the target</param>
        public TargetCenterInfo(Point3D center, short rowIndex, short columnIndex, double fitQuality, int horizontalResolution, int verticalResolution, short[,] intensityNeighborhood)
        {
            // Immutable value describing one measured target; the neighbourhood array is stored by
            // reference, so changes made by its holder remain visible.
            _Center = center;
            _CenterRowIndex = rowIndex;
            _CenterColumnIndex = columnIndex;
            // Fit quality is documented as 0 to 1, with 1.0 a perfect match; the constructor does
            // not clamp it.
            _FitQuality = fitQuality;
            _ScanHorizontalResolution = horizontalResolution;
            _ScanVerticalResolution = verticalResolution;
            _IntensityNeighborhood = intensityNeighborhood;
        }

        /// <summary>
        /// The center calcualted from the meassurement
        /// </summary>
        public Point3D Center
        {
            get { return _Center; }
        }

        /// <summary>
        /// The row index of the target center
        /// </summary>
        public short CenterRowIndex
        {
            // Row and column are stored as short, so indices above 32767 cannot be represented.
            get { return _CenterRowIndex; }
        }

        /// <summary>
        /// The column index of the target center
        /// </summary>
        public short CenterColumnIndex
        {
            get { return _CenterColumnIndex; }
        }

        /// <summary>
        /// A value indicating the quality of the saddle point fit
        /// </summary>
        public double FitQuality
        {
            get { return _FitQuality; }
        }

        /// <summary>
        /// The horizontal resolution of the scan
        /// </summary>
        public int ScanHorizontalResolution 
        { 
            get { return _ScanHorizontalResolution; } 
        }
        
        /// <summary>
        /// The vertical resolution of the scan
        /// </summary>
        public int ScanVerticalResolution 
        { 
            get { return _ScanVerticalResolution; }
        }

        /// <summary>
        /// The intensity neighborhood of the measured target
        /// </summary>
        public short[,] IntensityNeighborhood 
        { 
            // Returns the stored array itself, not a copy, so callers can alter the target's data.
            get { return _IntensityNeighborhood; } 
        }

        private readonly Point3D _Center;
        private readonly short _CenterRowIndex;
        private readonly short _CenterColumnIndex;
        private readonly double _FitQuality;
        private readonly int _ScanHorizontalResolution;
        private readonly int _ScanVerticalResolution;
        private readonly short[,] _IntensityNeighborhood;
    }
}// SelviZa.PointCloudEngine.Analyses.TargetFinder

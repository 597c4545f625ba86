using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine
{
    /// <summary>
    /// The <see cref="RasterOrder"/> values as they are stored under the RasterOrder metadata field,
    /// whose type is <see cref="ApiEnum"/>.
    /// </summary>
    public static class WellKnownRasterOrderEnums
    {
        public static readonly ApiEnum NotApplicable = new ApiEnum((int)RasterOrder.Unordered);
        public static readonly ApiEnum ColumnMajor = new ApiEnum((int)RasterOrder.ColumnMajor);
        public static readonly ApiEnum RowMajor = new ApiEnum((int)RasterOrder.RowMajor);
        /// <summary>Goes with the SplitColumnIndex metadata.</summary>
        public static readonly ApiEnum ColumnMajorSplit = new ApiEnum((int)RasterOrder.SplitColumn);
    }
}

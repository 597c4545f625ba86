/*
 * Lists raster cell orderings; the last three members are aliases that reuse earlier numeric
 * values.
 */
namespace SelviZa.PointCloudEngine
{
    public enum RasterOrder
    {
        Unordered = 0,
        GridIndexed = 1,
        ColumnMajor = 2,
        RowMajor = 3,
        SplitColumn = 4,
        SplitRow = 5,
        // The other version's names.
        ColL2R = ColumnMajor,
        /// <summary>
        /// Same value as RowMajor, 3, just as ColL2R equals ColumnMajor, 2.
        /// </summary>
        RowBottomUp = RowMajor,
        RowSplit = SplitRow
    }
}

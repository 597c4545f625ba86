using System;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;

namespace Analyses.Tests
{
    /// <summary>
    /// A small scan of a flat wall, made in code: the scanner stands at the origin and looks along
    /// +Y at a wall <see cref="Range"/> away; rows and columns step <see cref="Step"/> radians in
    /// elevation and azimuth. A 6-inch checkerboard target (two black and two white quadrants) may
    /// hang on the wall, centred straight ahead at (0, Range, 0); an odd number of rows and columns
    /// puts a point on its centre.
    /// </summary>
    internal static class SyntheticScan
    {
        public const double Range = 5.0;
        public const double Step = 0.001; // 5 mm between points on the wall
        private const double TargetHalfSide = 0.0762;
        private const double BeamRadius = 0.003;
        private const short Black = -20000;
        private const short White = 20000;
        private const short Wall = 15000;

        /// <summary>The record type of a scan with points, grid indexes and intensities, made as the SDB reader makes it.</summary>
        public static TypeInfo RecordType()
        {
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            type.AddField(WellKnownFields.Location3DProperty);
            type.AddField(WellKnownFields.GridIndex2DProperty);
            type.AddField(WellKnownFields.IntensityProperty);
            return type;
        }

        /// <summary>
        /// One column as a scanner hands it on: a record per row, each carrying its grid index
        /// (row, column), here written last row first.
        /// </summary>
        public static byte[] CompressedColumn(TypeInfo type, int rowCount, int columnCount, int column, bool withTarget, double turn = 0)
        {
            int stride = type.GetBytePackingSize();
            var data = new byte[rowCount * stride];
            for (int row = 0; row < rowCount; row++)
            {
                double x, z;
                WallPoint(row, column, rowCount, columnCount, out x, out z);

                // A return averages what the 6 mm beam covers, so points on the target's lines
                // come out grey; a little speckle, as real returns have: a tenth of the points
                // brighter, a tenth darker.
                int intensity = withTarget ? (int)Math.Round(BeamAverage(x, z, turn, Wall, White, Black)) : Wall;
                int speckle = (7 * row + 3 * column) % 10;
                intensity += speckle == 0 ? 1500 : speckle == 1 ? -1500 : 0;

                int record = (rowCount - 1 - row) * stride;
                Write(data, record + Offset(type, WellKnownFields.Location3DProperty), x, Range, z);
                Write(data, record + Offset(type, WellKnownFields.GridIndex2DProperty), row, column);
                Write(data, record + Offset(type, WellKnownFields.IntensityProperty), (short)intensity);
            }
            return data;
        }

        /// <summary>
        /// Where the point of a row and column lies on the wall: (x, Range, z).
        /// </summary>
        public static void WallPoint(int row, int column, int rowCount, int columnCount, out double x, out double z)
        {
            double azimuth = (column - (columnCount - 1) / 2.0) * Step;
            double elevation = (row - (rowCount - 1) / 2.0) * Step;
            double scale = Range / (Math.Cos(azimuth) * Math.Cos(elevation));
            x = Math.Sin(azimuth) * Math.Cos(elevation) * scale;
            z = Math.Sin(elevation) * scale;
        }

        /// <summary>
        /// What a return at (x, Range, z) reads: the average over the 6 mm beam of the wall's level
        /// and of the target's white and black quadrants, the target turned by
        /// <paramref name="turn"/> radians in the wall's plane.
        /// </summary>
        public static double BeamAverage(double x, double z, double turn, double wall, double white, double black)
        {
            double sum = 0;
            int count = 0;
            for (double u = -BeamRadius + 0.0005; u < BeamRadius; u += 0.001)
            {
                for (double v = -BeamRadius + 0.0005; v < BeamRadius; v += 0.001)
                {
                    if (u * u + v * v > BeamRadius * BeamRadius)
                        continue;
                    double a = Math.Cos(turn) * (x + u) + Math.Sin(turn) * (z + v);
                    double b = -Math.Sin(turn) * (x + u) + Math.Cos(turn) * (z + v);
                    bool onTarget = Math.Abs(a) < TargetHalfSide && Math.Abs(b) < TargetHalfSide;
                    sum += !onTarget ? wall : a * b > 0 ? white : black;
                    count++;
                }
            }
            return sum / count;
        }

        /// <summary>
        /// One dense column (record i is row i) whose values tell where they come from: point
        /// (column, row, 0) and intensity 10 * column + row.
        /// </summary>
        public static byte[] LabelledColumn(TypeInfo type, int rowCount, int column)
        {
            int stride = type.GetBytePackingSize();
            var data = new byte[rowCount * stride];
            for (int row = 0; row < rowCount; row++)
            {
                Write(data, row * stride + Offset(type, WellKnownFields.Location3DProperty), column, row, 0.0);
                Write(data, row * stride + Offset(type, WellKnownFields.GridIndex2DProperty), row, column);
                Write(data, row * stride + Offset(type, WellKnownFields.IntensityProperty), (short)(10 * column + row));
            }
            return data;
        }

        private static int Offset(TypeInfo type, FieldDescription field)
        {
            return type.GetBytePackingOffsetByName(field.Name);
        }

        private static void Write(byte[] data, int offset, params double[] values)
        {
            foreach (double value in values)
            {
                Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, offset, sizeof(double));
                offset += sizeof(double);
            }
        }

        private static void Write(byte[] data, int offset, int first, int second)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(first), 0, data, offset, sizeof(int));
            Buffer.BlockCopy(BitConverter.GetBytes(second), 0, data, offset + sizeof(int), sizeof(int));
        }

        private static void Write(byte[] data, int offset, short value)
        {
            Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, offset, sizeof(short));
        }
    }
}

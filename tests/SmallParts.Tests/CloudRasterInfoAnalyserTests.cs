using System;
using System.Collections.Generic;
using System.IO;
using CsUtility;
using SelviZa.ApiFramework.ComponentParts.Iterators;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Images;
using Xunit;

namespace SmallParts.Tests
{
    public class CloudRasterInfoAnalyserTests
    {
        private static NVElementaryNamedValues GridMetadata(int rows, int columns)
        {
            var range = new NVIntBox2D
            {
                Min = new NVInt2D { X = 0, Y = 0 },
                Max = new NVInt2D { X = rows - 1, Y = columns - 1 }
            };
            var metadata = new NVElementaryNamedValuesEx();
            metadata.AddField(WellKnownFields.GridRangeMetadata, range);
            return metadata;
        }

        private static NVElementaryNamedValues Analyse(IList<double[]> records, int rows, int columns)
        {
            TypeInfo type = ScanRecords.RecordType();
            var stream = new StreamWrapper(new MemoryStream(ScanRecords.Pack(type, records)), type);
            return new CloudRasterInfoAnalyser(stream, GridMetadata(rows, columns)).RasterMetadata;
        }

        [Fact]
        public void ASingleRowIsReportedAsColumnMajor()
        {
            var records = new List<double[]>();
            for (int column = 0; column < 5; column++)
                records.Add(new double[] { column + 1, 5, 0, 0, column });

            NVElementaryNamedValues raster = Analyse(records, 1, 5);

            Assert.Equal(WellKnownRasterOrderEnums.ColumnMajor, (ApiEnum)raster.GetValueByName(WellKnownFields.RasterOrderMetadata.Name));
            Assert.False(raster.HasNamedField(WellKnownFields.SplitColumnIndexMetadata.Name));
        }

        [Fact]
        public void AColumnPassingOverTheTopEarlyIsFoundToBeSplit()
        {
            // One column of 21 rows whose elevation rises 0.05 rad a row and passes the zenith
            // between rows 7 and 8, then comes down the far side.
            const double step = 0.05;
            var records = new List<double[]>();
            for (int row = 0; row < 21; row++)
            {
                double elevation = Math.PI / 2 - 7.3 * step + row * step;
                records.Add(new double[] { 0, 10 * Math.Cos(elevation), 10 * Math.Sin(elevation), row, 0 });
            }

            NVElementaryNamedValues raster = Analyse(records, 21, 1);

            Assert.Equal(WellKnownRasterOrderEnums.ColumnMajorSplit, (ApiEnum)raster.GetValueByName(WellKnownFields.RasterOrderMetadata.Name));
            Assert.Equal(1, raster.GetIntByName(WellKnownFields.SplitColumnIndexMetadata.Name));
        }
    }
}

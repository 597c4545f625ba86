using System;
using System.Collections.Generic;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.Codecs.Sample;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PrivateUtilities;
using Xunit;

namespace Engine.Tests
{
    /// <summary>
    /// The .scod codec (025) as PropertyPolicy calls it once a reader, writer factory or translator
    /// is chosen: Read, CreatePropertyWriter and CopyProperties of its Service.
    /// </summary>
    public class ScodCodecTests : IDisposable
    {
        /// <summary>
        /// Every coordinate is exact in binary, so read-back values compare equal without a
        /// tolerance. The per-axis minima and maxima give the bounding box checked below.
        /// </summary>
        private static readonly double[][] _Points = { new[] { 1.5, -2.25, 3.0 }, new[] { 1e6, 0.0, -7.125 }, new[] { -0.5, 4.0, 8.75 } };
        /// <summary>
        /// -32768 is short.MinValue, which checks that the sign survives the round trip.
        /// </summary>
        private static readonly short[] _Intensities = { -32768, 0, 1234 };

        /// <summary>
        /// xUnit makes a new instance for every test, so each test gets its own folder, and Dispose
        /// removes it.
        /// </summary>
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "scod-" + Guid.NewGuid().ToString("N"));
        private readonly Service _Service = new Service((Identifier)"SelviZa.PointCloudEngine.Codecs.Sample", null);

        public ScodCodecTests()
        {
            Directory.CreateDirectory(_Folder);
        }

        public void Dispose()
        {
            // Recursive delete, because the folder still holds the files the test wrote.
            Directory.Delete(_Folder, true);
        }

        private string PathOf(string name)
        {
            return Path.Combine(_Folder, name);
        }

        private static Identifier Url(string path)
        {
            return (Identifier)UrlFileName.FileNameToAbsoluteUrl(path);
        }

        private static TypeInfo RecordType(params FieldDescription[] fields)
        {
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            // Fields are added in argument order.
            foreach (FieldDescription field in fields)
                type.AddField(field);
            return type;
        }

        private static byte[] LocationBytes()
        {
            // x, y and z of each point in turn: 24 bytes per point, 72 bytes for the three points.
            MemoryStream bytes = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(bytes);
            foreach (double[] point in _Points)
                foreach (double coordinate in point)
                    writer.Write(coordinate);
            return bytes.ToArray();
        }

        private static byte[] IntensityBytes()
        {
            MemoryStream bytes = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(bytes);
            // Two little-endian bytes per intensity, 6 bytes in all.
            foreach (short intensity in _Intensities)
                writer.Write(intensity);
            return bytes.ToArray();
        }

        private static void EndWriting(IRPropertyWriter writer)
        {
            // Both the monitor and the result it gives are disposed. The empty body only scopes
            // them.
            using (IVProgressMonitor monitor = writer.End())
            using ((IDisposable)monitor.GetResult())
            {
            }
        }

        /// <summary>Reads every record of a .scod file as (x, y, z, intensity).</summary>
        private List<double[]> ReadBack(string path)
        {
            List<double[]> records = new List<double[]>();
            // The nested usings dispose the iterator before the cloud.
            using (IRProperties3D cloud = (IRProperties3D)_Service.Read(Url(path), null))
            using (IVUniformIterator<NVPrimitiveNamedValuesEx> iterator = cloud.GetProperties())
            {
                while (iterator.HasNext)
                {
                    NVPrimitiveNamedValuesEx record = iterator.GetNext();
                    NVDouble3D location = (NVDouble3D)record.GetValueByIndex(0);
                    // The intensity is widened to double so that a record fits in one array.
                    records.Add(new[] { location.X, location.Y, location.Z, record.GetShortByIndex(1) });
                }
            }
            return records;
        }

        private void AssertHoldsThePoints(string path, short[] intensities)
        {
            List<double[]> records = ReadBack(path);
            // The count is checked first, so an extra or missing record fails before any indexing.
            Assert.Equal(_Points.Length, records.Count);
            for (int i = 0; i < _Points.Length; i++)
                Assert.Equal(new[] { _Points[i][0], _Points[i][1], _Points[i][2], intensities[i] }, records[i]);
        }

        private string WriteByFields(string name)
        {
            string path = PathOf(name);
            using (IRPropertyWriter writer = _Service.CreatePropertyWriter(Url(path)))
            {
                // Location and then intensity, the same order as the buffers given to
                // StreamFields.
                writer.SetTypes(RecordType(WellKnownFields.Location3DProperty, WellKnownFields.IntensityProperty),
                    new[] { WellKnownFields.Location3DProperty, WellKnownFields.IntensityProperty }, new FieldDescription[0], null);
                writer.Begin();
                // Each buffer holds _Points.Length values of its own field.
                writer.StreamFields(new[] { new FieldBuffer(LocationBytes(), 0), new FieldBuffer(IntensityBytes(), 0) }, _Points.Length);
                EndWriting(writer);
            }
            return path;
        }

        [Fact]
        public void PointsWrittenFieldByFieldReadBackWithTheirIntensities()
        {
            string path = WriteByFields("fields.scod");

            // Headerless 26-byte records: three doubles and a 2-byte intensity.
            Assert.Equal(26 * _Points.Length, new FileInfo(path).Length);
            AssertHoldsThePoints(path, _Intensities);
        }

        [Fact]
        public void AReadCloudCarriesTheBoundingBoxAndRecordCountOfItsPoints()
        {
            string path = WriteByFields("metadata.scod");

            // What the viewer and ReadWritePointCloud read from the intrinsic metadata.
            using (IRProperties3D cloud = (IRProperties3D)_Service.Read(Url(path), null))
            {
                NVElementaryNamedValues metadata = cloud.IntrinsicMetadata;
                // Three points were written.
                Assert.Equal(3L, metadata.GetLongByName((Identifier)"Standard.Metadata.RecordCount"));
                NVBox3D box = (NVBox3D)metadata.GetValueByName((Identifier)"PointCloudEngine.Metadata.BoundingBox");
                // Per-axis minimum and maximum of _Points: x from -0.5 to 1e6, y from -2.25 to 4,
                // z from -7.125 to 8.75.
                Assert.Equal(new[] { -0.5, -2.25, -7.125, 1e6, 4.0, 8.75 }, new[] { box.Min.X, box.Min.Y, box.Min.Z, box.Max.X, box.Max.Y, box.Max.Z });
            }
        }

        [Fact]
        public void PackedItemsWithoutIntensityTakeTheDefaultIntensity()
        {
            string path = PathOf("items.scod");
            // The defaults supply the fields that the written type leaves out.
            NVPrimitiveNamedValuesEx defaults = new NVPrimitiveNamedValuesEx(RecordType(WellKnownFields.IntensityProperty));
            defaults.SetShortByIndex(0, 77);
            using (IRPropertyWriter writer = _Service.CreatePropertyWriter(Url(path)))
            {
                // The written type has only the location, so each item is 24 packed bytes and the
                // intensity comes from defaults.
                writer.SetTypes(RecordType(WellKnownFields.Location3DProperty), null, new FieldDescription[0], defaults);
                writer.Begin();
                writer.StreamItems(LocationBytes(), 0, _Points.Length);
                EndWriting(writer);
            }

            AssertHoldsThePoints(path, new short[] { 77, 77, 77 });
        }

        [Fact]
        public void SaveAsCopiesAPointCloudIntoANewScodFile()
        {
            string source = WriteByFields("source.scod");
            string target = PathOf("copy.scod");

            using (IRProperties3D cloud = (IRProperties3D)_Service.Read(Url(source), null))
            {
                NVRunningTranslation translation = _Service.CopyProperties(cloud, Url(target));
                // The copy is waited out before the cloud is disposed and before the target is
                // read.
                using (IVProgressMonitor monitor = translation.Monitor)
                using ((IDisposable)monitor.GetResult())
                {
                }
            }

            AssertHoldsThePoints(target, _Intensities);
        }

        [Fact]
        public void SaveQueryAsStreamsEachRecordOfTheResultOnce()
        {
            string source = WriteByFields("result.scod");
            string target = PathOf("saved.scod");

            // PropertyPolicy.SaveQueryAs hands the query's iterator and monitor to WriteIterator.
            using (IRProperties3D cloud = (IRProperties3D)_Service.Read(Url(source), null))
            using (IRPropertyWriter writer = _Service.CreatePropertyWriter(Url(target)))
            {
                // The source's own fields are kept, in the source's order.
                writer.SetTypes(cloud.PropertyType, cloud.PropertyType.Fields, new FieldDescription[0], null);
                BasicRemoteProgressMonitor queryMonitor = new BasicRemoteProgressMonitor();
                // The query monitor is already marked done, with an empty result, before
                // WriteIterator starts.
                queryMonitor.SetDone(new NVElementaryNamedValues());
                using (IVProgressMonitor monitor = PropertyWriterUtilities.WriteIterator(cloud.GetProperties(), new LocalProgressMonitor(queryMonitor), writer).Monitor)
                using ((IDisposable)monitor.GetResult())
                {
                }
            }

            AssertHoldsThePoints(target, _Intensities);
        }

        [Fact]
        public void ReadRefusesMissingFilesAndPartialRecords()
        {
            string path = PathOf("broken.scod");
            // A missing file is refused with DataManagementException.
            Assert.Throws<DataManagementException>(() => _Service.Read(Url(path), null));

            // 27 bytes are one 26-byte record plus a stray byte, which is not a whole number of
            // records.
            File.WriteAllBytes(path, new byte[27]);
            Assert.Throws<DataManagementException>(() => _Service.Read(Url(path), null));
        }
    }
}

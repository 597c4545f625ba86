using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using SelviZa.Toolkits.Rendering;
using Xunit;

namespace Rendering.Tests
{
    public class BufferColoringHelperTests
    {
        /// <summary>
        /// A type with only the 3D location, so one point is three doubles, or 24 bytes.
        /// </summary>
        private static TypeInfo LocationType()
        {
            TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            type.AddField(WellKnownFields.Location3DProperty);
            return type;
        }

        /// <summary>
        /// A stream of locations that hands out at most a few points per read, writing each read
        /// from the start of the buffers it is given, as the base stream does.
        /// </summary>
        private sealed class ShortReadStream : PropertyStream
        {
            private readonly TypeInfo _Type;
            private readonly double[] _Coordinates;
            private readonly int _PointsPerRead;
            private int _Next;

            public ShortReadStream(TypeInfo type, double[] coordinates, int pointsPerRead)
            {
                _Type = type;
                _Coordinates = coordinates;
                _PointsPerRead = pointsPerRead;
            }

            protected override void CheckClosed() { }

            public override TypeInfo StreamedType { get { return _Type; } }

            public override void Align() { }

            public override int Read(IList<FieldBuffer> buffers, int count)
            {
                // A read is limited by the request, the per-read cap and the points left, and is 0
                // at the end. With 4 points and 2 per read, the reads give 2, 2, then 0.
                int points = Math.Min(Math.Min(count, _PointsPerRead), _Coordinates.Length / 3 - _Next);
                // Every read writes at buffers[0].Start, so a caller that does not advance the
                // buffer between reads overwrites the earlier points.
                Buffer.BlockCopy(_Coordinates, _Next * 24, buffers[0].Buffer, buffers[0].Start, points * 24);
                _Next += points;
                return points;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>Keeps the locations and count it is asked to colour.</summary>
        private sealed class RecordingColorGenerator : IColorGenerator
        {
            public double[] Coordinates;
            public int PointCount;

            public TypeInfo ShadingType { get { return LocationType(); } }

            public void GetColors(TypeInfo propType, IList<FieldBuffer> propertyBuffers, IList<FieldBuffer> shadingBuffer, double[] graphicsTransform, int pointCount)
            {
                PointCount = pointCount;
                Coordinates = new double[pointCount * 3];
                // The locations are copied out, since the buffers passed in may be reused after
                // the call.
                Buffer.BlockCopy(propertyBuffers[0].Buffer, propertyBuffers[0].Start, Coordinates, 0, pointCount * 24);
            }
        }

        [Fact]
        public void KeepsEveryPointOfAStreamThatDeliversTheBlockInPieces()
        {
            double[] coordinates = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };
            var helper = new BufferColoringHelper(4);
            var colorer = new RecordingColorGenerator();

            // The four points arrive in two reads of 2.
            helper.Load(new ShortReadStream(LocationType(), coordinates, 2), colorer, LocationType(), null);

            Assert.Equal(4, helper.PointCount);
            Assert.Equal(4, colorer.PointCount);
            Assert.Equal(coordinates, colorer.Coordinates);
            double[] points = new double[12];
            // 96 bytes are 4 points of 24 bytes.
            Buffer.BlockCopy(helper.Points, 0, points, 0, 96);
            Assert.Equal(coordinates, points);
        }
    }
}

/*
 * Fills fixed-capacity point buffers from a property stream and has a color generator write
 * matching shading buffers. Load is the only method: it reuses the incoming buffers and the
 * shading buffers across calls. So Points, ShadingData, ShadingType and PointCount describe the
 * most recent Load and are overwritten by the next one. Reads that arrive in pieces are packed
 * into one contiguous set of field buffers before coloring.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine;

namespace SelviZa.Toolkits.Rendering
{
    public class BufferColoringHelper
    {
        private byte[] _Points;
        private IList<FieldBuffer> _ShadingData;
        private IList<FieldBuffer> _IncomingBuffer;
        private TypeInfo _ShadingType;
        private int _PointCount;
        /// <summary>
        /// Fixed at construction; every buffer this class allocates holds this many points, and a
        /// Load never asks the stream for more.
        /// </summary>
        private readonly int _PointCapacity;

        /// <summary>
        /// Ctor
        /// </summary>
        public BufferColoringHelper(int pointCapacity)
        {
            _PointCapacity = pointCapacity;
        }

        /// <summary>
        /// The location buffer
        /// </summary>
        public byte[] Points
        {
            get { return _Points; }
        }

        /// <summary>
        /// Gets buffers with colors
        /// </summary>
        public IList<FieldBuffer> ShadingData
        {
            get { return _ShadingData; }
        }

        /// <summary>
        /// The actual number of points (may be less than point capacity)
        /// </summary>
        public int PointCount
        {
            get { return _PointCount; }
        }

        /// <summary>
        /// Gets the type of the color buffer
        /// </summary>
        public TypeInfo ShadingType
        {
            get { return _ShadingType; }
        }

        /// <summary>
        /// Loads the buffers and calculates the actual point count.
        /// </summary>
        public void Load(PropertyStream dataSource, IColorGenerator colorGen, TypeInfo blockTypes, double[] transform)
        {
            if (null == dataSource) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("dataSource"); }
            if (null == colorGen) { throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("colorGen"); }

            var pointCount = 0;
            // The incoming buffers are created once, on the first Load, from that call's
            // blockTypes; later calls write into them using their own blockTypes sizes.
            if (_IncomingBuffer == null)
            {
                _IncomingBuffer = new PropertyStreamConverter(blockTypes).MakeBuffers(_PointCapacity);
            }
            else if (_Points == null)
            {
                // Gives field 0 a fresh array sized as field 0's packed size times the capacity.
                _IncomingBuffer[0] = new FieldBuffer(new byte[blockTypes.GetBytePackingSizeOfFields(0, 0) * _PointCapacity], 0);
            }
            var incomingBuffer = _IncomingBuffer;

            // Points is the same array as field 0 of the incoming buffers, not a copy.
            _Points = incomingBuffer[0].Buffer;
            int incomingValues;
            IList<FieldBuffer> partBuffer = null;
            do
            {
                // The first read fills the incoming buffers directly; later reads go into a
                // scratch set made at most once per Load and are then copied in after the points
                // already read.
                var target = pointCount == 0 ? incomingBuffer : (partBuffer ?? (partBuffer = new PropertyStreamConverter(blockTypes).MakeBuffers(_PointCapacity)));
                incomingValues = dataSource.Read(target, _PointCapacity - pointCount);
                
                if (incomingValues == 0)
                {
                    break;
                }
                if (target != incomingBuffer)
                {
                    for (var i = 0; i < incomingBuffer.Count; i++)
                    {
                        var fieldSize = blockTypes.GetBytePackingSizeOfFields(i, i);
                        // Example: with a capacity of 1000, a first read of 600 and a second read
                        // of 400, each field's second chunk lands at byte offset 600 times that
                        // field's packed size.
                        System.Array.Copy(target[i].Buffer, 0, incomingBuffer[i].Buffer, pointCount * fieldSize, incomingValues * fieldSize);
                    }
                }
                pointCount += incomingValues;

            } while (incomingValues != _PointCapacity);

            // Shading type and buffers come from the first color generator only; later generators
            // write into them.
            if (_ShadingData == null)
            {
                _ShadingType = colorGen.ShadingType;
                _ShadingData = new PropertyStreamConverter(_ShadingType).MakeBuffers(_PointCapacity);
            }
            colorGen.GetColors(blockTypes, incomingBuffer, _ShadingData, transform, pointCount);

            _PointCount = pointCount;
        }


    }
}

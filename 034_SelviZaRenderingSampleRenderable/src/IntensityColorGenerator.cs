namespace SelviZa.RenderingSample.Renderables.PointCloud
{
    using System.IO;

    using SelviZa.ApiFramework.Core;
    using SelviZa.Exceptions;
    using SelviZa.Toolkits.Rendering;

    /// <summary>
    /// A <see cref="SelviZa.Toolkits.Rendering.SimpleColorGenerator"/> which evaluates
    /// a properties buffer as intensities
    /// </summary>
    public class IntensityColorGenerator : SimpleColorGenerator
    {
        private readonly Rgb[] _ColorMap;
        private readonly int _IntensityOffset;

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="colorMap">The color map contains the lookup table for colors.</param>
        /// <param name="intensityOffset">
        /// The offset in the color lookup table.
        /// Negative indices are not valid – the range starts at 0.
        /// If you specify a negative intensity index in your colormapcs.xml, the index is shifted by IntensityIndexOffset.
        /// If you have 12 colors and the IntensityIndexOffset is -7 the first color index will be 7.
        /// </param>
        public IntensityColorGenerator(Rgb[] colorMap, int intensityOffset)
        {
            _ColorMap = colorMap;
            _IntensityOffset = intensityOffset;
        }

        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="renderer"></param>
        public IntensityColorGenerator(IRenderer renderer)
        {
            // Without a colorer the table stays null and the offset zero, so the first GetColors
            // call fails on the lookup.
            if (renderer.Colorer != null)
            {
                _ColorMap = renderer.Colorer.GetColorTable();
                var colorProvider = renderer.Colorer as IColorerLookupTable;
                if (colorProvider != null)
                {
                    // Only lookup-table colorers supply an offset; other colorers keep 0.
                    _IntensityOffset = colorProvider.IntensityIndexOffset;
                }
            }
        }

        private void GetColors(byte[] propertyBuffer, int offset, byte[] rgbBuffer, int rgbOffset, int pointCount)
        {
            // The window covers exactly two bytes per point, one signed 16-bit intensity each; for
            // 1000 points that is 2000 bytes starting at offset, and a buffer shorter than that
            // throws.
            var stream = new MemoryStream(propertyBuffer, offset, 2 * pointCount);

            // BinaryReader reads little-endian, so the intensities must be stored little-endian.
            var reader = new BinaryReader(stream);

            // Each point writes three bytes in red, green, blue order, so the output needs 3 *
            // pointCount bytes after rgbOffset.
            var currentRgbOffset = rgbOffset;
            for (var i = 0; i < pointCount; ++i)
            {
                // read intensity value
                var intensity = reader.ReadInt16();
                // get the corresponding color map entry for this intensity
                var color = _ColorMap[intensity + _IntensityOffset];
                // write to buffer
                rgbBuffer[currentRgbOffset] = color.Red;
                currentRgbOffset += 1;
                rgbBuffer[currentRgbOffset] = color.Green;
                currentRgbOffset += 1;
                rgbBuffer[currentRgbOffset] = color.Blue;
                currentRgbOffset += 1;
            }
        }

        /// <summary>
        /// Returns an array of 16-bit per-channel colors calculated from a collection of properties.
        /// </summary>
        /// <param name="propType"> The meta information describing the structure of the properties.</param>
        /// <param name="propertyBuffers"> The collection of 1 to n normalized points array or interlaced array of floats. Each entry represents one property. Each buffer has 'nr of Points' * 'available entries' entries, whereas the size of available entries may vary from buffer to buffer.</param>
        /// <param name="rgbBuffer"> The output 16-bit per-channel color buffer.</param>
        /// <param name="transform"> The matrix to transform from the source coordinate system to the destination coordinate system. A 4x4 transformation matrix given in row major.</param>
        /// <param name="pointCount"> The number of points.</param>
        public override void GetColors(
            TypeInfo propType, 
            System.Collections.Generic.IList<FieldBuffer> propertyBuffers, 
            System.Collections.Generic.IList<FieldBuffer> rgbBuffer, 
            double[] transform, 
            int pointCount)
        {
            // The intensity field is found by name; its index selects the matching entry of
            // propertyBuffers.
            var intensityIdx = propType.GetIndexOfName((Identifier)"PointCloudEngine.Property.Intensity");
            if (-1 == intensityIdx)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("propType");
            }

            var propertyBuffer = propertyBuffers[intensityIdx].Buffer;
            // Only the first output buffer is written.
            this.GetColors(
                propertyBuffer, 
                propertyBuffers[intensityIdx].Start, 
                rgbBuffer[0].Buffer, 
                rgbBuffer[0].Start, 
                pointCount);
        }
    }
}

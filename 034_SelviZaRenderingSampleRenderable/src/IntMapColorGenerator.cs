/*
 * Turns a per-point integer property into packed RGB bytes by table lookup. The public GetColors
 * picks the property buffer at the category index given to the constructor and passes its bytes
 * and start to the private GetColors. That method reads one 32-bit integer per point, adds the
 * stored offset and copies the matching table entry as three bytes.
 */
using System;
using SelviZa.ApiFramework.Core;
using System.Collections.Generic;
using SelviZa.Toolkits.Rendering;
using System.IO;

namespace SelviZa.RenderingSample.Renderables.PointCloud
{
    /// <summary> Color generator for integer (intensity) mapping </summary>
    public class IntMapColorGenerator
        : SimpleColorGenerator
    {
        /// <summary>
        /// The caller's array itself is held, not a copy. It is indexed by property value plus
        /// _IntensityOffset.
        /// </summary>
        private readonly Rgb[] _ColorMap;
        private readonly Int32 _IntensityOffset;
        private readonly Int32 _CategoryIndex;


        /// <summary> ctor </summary>
        /// <param name="colorMap"> color mapping table </param>
        /// <param name="intensityOffset"> offset intensity</param>
        /// <param name="categoryIndex">index of the category </param>
        public IntMapColorGenerator(Rgb[] colorMap, Int32 intensityOffset, Int32 categoryIndex)
        {
            this._ColorMap = colorMap;
            this._IntensityOffset = intensityOffset;
            this._CategoryIndex = categoryIndex;
        }

        void GetColors(Byte[] propertyBuffer, Int32 offset, Byte[] rgbBuffer, Int32 rgbOffset, Int32 pointCount)
        {
            // The stream spans exactly pointCount * 4 bytes from offset, so a property buffer
            // shorter than that makes the MemoryStream constructor throw before any color is
            // written. BinaryReader reads the integers little-endian.
            BinaryReader reader = new BinaryReader(new MemoryStream(propertyBuffer, offset, pointCount * sizeof(Int32)));
            Int32 iRgb = rgbOffset;
            // Assign colors
            for (Int32 i = 0; i < pointCount; i++)
            {
                // Example: with offset 5, a stored value of -5 gives index 0 and 3 gives index 8.
                // A sum below zero or past the table end throws IndexOutOfRangeException.
                Int32 idx = reader.ReadInt32() + this._IntensityOffset;

                Rgb c = this._ColorMap[idx];

                // Output is red, green, blue with no alpha, so rgbBuffer needs rgbOffset + 3 *
                // pointCount bytes.
                rgbBuffer[iRgb] = c.Red;
                iRgb++;
                rgbBuffer[iRgb] = c.Green;
                iRgb++;
                rgbBuffer[iRgb] = c.Blue;
                iRgb++;
            }
        }


        /// <include file='IntDocumentation.xml' path='SelviZa/PointCloudEngine/Toolkits/Rendering/IColorGenerator/GetColorsMethod/*'/>
        public override void GetColors(TypeInfo propType, IList<FieldBuffer> propertyBuffers, IList<FieldBuffer> rgbBuffer, double[] transform, Int32 pointCount)
        {
            Byte[] propertyBuffer = propertyBuffers[this._CategoryIndex].Buffer;
            // Only the first output field buffer is written, starting at its Start position.
            this.GetColors(propertyBuffer, propertyBuffers[this._CategoryIndex].Start, rgbBuffer[0].Buffer, rgbBuffer[0].Start, pointCount);
        }
    }
}

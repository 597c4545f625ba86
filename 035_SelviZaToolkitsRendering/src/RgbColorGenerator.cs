/*
 * Copies each point's color property directly into the shading buffer, without any transform.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.Toolkits.Rendering;

namespace SelviZa.Toolkits.Rendering {
    /** RgbColorGenerator copies the color property of the points into the shading buffer. */
    public class RgbColorGenerator : SimpleColorGenerator {
        private const int _PropertySize = 3;

        public override void GetColors(TypeInfo propType, IList<FieldBuffer> propertyBuffers,
                                       IList<FieldBuffer> rgbBuffer, double[] transform, int pointCount) {
            // A property type that has no color field is rejected with an argument exception.
            int index = propType.GetIndexOfName((Identifier)"PointCloudEngine.Property.Color");
            if (index == -1) {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("propType");
            }
            // Buffer.BlockCopy counts bytes, so 3 bytes per point are copied; for example, 100
            // points copy 300 bytes.
            Buffer.BlockCopy(propertyBuffers[index].Buffer, propertyBuffers[index].Start, 
              rgbBuffer[0].Buffer, rgbBuffer[0].Start, _PropertySize*pointCount);
        }

    }
}

/*
 * Base class for colorers whose output has a single color field. It builds one shading type once
 * per process, and every instance returns that same object. Subclasses supply only GetColors.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.Toolkits.Rendering {
    public abstract class SimpleColorGenerator : IColorGenerator {
        /// <summary>
        /// Built in the static initializer, so every colorer instance shares this object and any
        /// change to it affects all of them.
        /// </summary>
        private static readonly TypeInfo _ShadingType = BuildShadingType();

        private static TypeInfo BuildShadingType() {
            TypeInfo result = TypeInfoFactory.GetTypeInfo(typeof (NVPrimitiveNamedValuesEx));
            result.AddField(WellKnownFields.ColorProperty);
            return result;
        }


        public abstract void GetColors(TypeInfo propType, IList<FieldBuffer> propertyBuffers,
                                       IList<FieldBuffer> shadingBuffer,
                                       double[] transform,
                                       int pointCount);

        public TypeInfo ShadingType {
            get { return _ShadingType; }
        }
    }
}

/*
 * Describes how a streamed block stores its point locations and which transform to apply when
 * drawing it. The constructors pick the location encoding from the fields in the type and keep the
 * type as BlockTypes. When given a translation or a 16-value matrix, they hold it both as a flat
 * array (GlMatrix) and as a transposed Matrix. ToSimpleColoredType derives a copy whose block type
 * has only a location field of the same encoding and a color field.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.Toolkits.Rendering
{
    public class ProcessedBlockHeaderInfo
    {
        /// <summary>
        /// The numeric values index _PointSizes: Short 0, Float 1, Double 2, Int 3; the two aliases
        /// share the values of Double and Float.
        /// </summary>
        public enum Types
        {
            Short,
            Float,
            Double,
            Int,
            /// <summary>Locations of doubles, which the vertex buffer shader turns into floats.</summary>
            AdvancedEncoding = Double,
            /// <summary>The encoding AdvancedEncoding locations are drawn in.</summary>
            NotAdvanced = Float
        }

        /// <summary>
        /// Byte sizes in enum order, so reordering either one breaks PointSizeInBytes; for example
        /// Int has value 3 and maps to 4.
        /// </summary>
        private static readonly int[] _PointSizes = { 2, 4, 8, 4 };
        private bool _IsGraphics;
        /// <summary>
        /// Stays Double when the type has none of the graphics location fields.
        /// </summary>
        private Types _Encoding = Types.Double;
        private readonly Matrix _Matrix;
        private readonly double[] _GlMatrix;
        private TypeInfo _BlockTypes;

        /// <summary>
        /// Leaves the encoding Double, no block type and no transforms.
        /// </summary>
        public ProcessedBlockHeaderInfo()
        { }

        public ProcessedBlockHeaderInfo(TypeInfo streamedType)
        {
            SetFromType(streamedType);

            _BlockTypes = streamedType;
        }

        public ProcessedBlockHeaderInfo(TypeInfo type, Vector3D translation)
        {
            SetFromType(type);

            // A zero translation leaves both matrices null, so HasTransforms is false.
            if (!translation.IsZeroLength)
            {
                _GlMatrix = FlatTranslation(translation);
                // Reads GlMatrix, so it must follow the assignment above.
                _Matrix = new Matrix(4, 4, GlMatrix).Transpose();
                // Marks the block as graphics even when its type had no graphics location field.
                _IsGraphics = true;
            }

            _BlockTypes = type;
        }

        /// <summary>
        /// Identity matrix with the translation in entries 12 to 14, the OpenGL column-major
        /// layout.
        /// </summary>
        private static double[] FlatTranslation(Vector3D translation)
        {
            var flatMatrix = new double [16];
            flatMatrix[0] = 1;
            flatMatrix[5] = 1;
            flatMatrix[10] = 1;
            flatMatrix[15] = 1;
            flatMatrix[12] = translation.X;
            flatMatrix[13] = translation.Y;
            flatMatrix[14] = translation.Z;
            return flatMatrix;
        }

        public ProcessedBlockHeaderInfo(TypeInfo type, IList<double> transformMatrix)
        {
            SetFromType(type);

            // A null matrix leaves HasTransforms false; unlike the translation constructor, this
            // one never sets IsGraphics itself.
            if (transformMatrix != null)
            {
                // A double array is kept as is and shared with the caller; any other list is
                // copied from its first 16 entries.
                var flatMatrix = transformMatrix as double[];
                if (flatMatrix == null)
                {
                    flatMatrix = new double[16];
                    for (var i = 0; i < 16; i++)
                    {
                        flatMatrix[i] = transformMatrix[i];
                    }
                }

                _Matrix = new Matrix(4, 4, flatMatrix).Transpose();
                _GlMatrix = flatMatrix;
            }

            _BlockTypes = type;
        }

        /// <summary>
        /// Checks in a fixed order and lets a later match win, so a type with several graphics
        /// location fields ends up Double first, then Int, then Float, in that priority.
        /// </summary>
        private void SetFromType(TypeInfo type)
        {
            if (type.Fields.Contains(RenderingWellKnownFields.Location3DGraphicsShortProperty))
            {
                _Encoding = Types.Short;
                _IsGraphics = true;
            }

            if (type.Fields.Contains(RenderingWellKnownFields.Location3DGraphicsFloatProperty))
            {
                _Encoding = Types.Float;
                _IsGraphics = true;
            }

            if (type.Fields.Contains(RenderingWellKnownFields.Location3DGraphicsIntProperty))
            {
                _Encoding = Types.Int;
                _IsGraphics = true;
            }

            if (type.Fields.Contains(RenderingWellKnownFields.Location3DGraphicsDoubleProperty))
            {
                _Encoding = Types.Double;
                _IsGraphics = true;
            }
        }

        private FieldDescription PointType
        {
            get
            {
                switch (Encoding)
                {
                    case Types.Short:
                        return RenderingWellKnownFields.Location3DGraphicsShortProperty;
                    case Types.Int:
                        return RenderingWellKnownFields.Location3DGraphicsIntProperty;
                    case Types.Float:
                        return RenderingWellKnownFields.Location3DGraphicsFloatProperty;
                    // Double maps to the general location field, not the graphics double field.
                    case Types.Double:
                        return WellKnownFields.Location3DProperty;
                    default:
                        throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("Encoding");
                }
            }
        }

        public ProcessedBlockHeaderInfo ToSimpleColoredType()
        {
            // Shallow copy: the clone shares the matrix and flat array with this instance and
            // keeps its encoding and IsGraphics.
            var converted = (ProcessedBlockHeaderInfo)MemberwiseClone();
            var colored = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            colored.Fields.Add(PointType);
            colored.Fields.Add(WellKnownFields.ColorProperty);
            converted._BlockTypes = colored;

            return converted;
        }

        public Types Encoding
        {
            get { return _Encoding; }
        }

        public int PointSizeInBytes
        {
            get { return _PointSizes[(int)_Encoding]; }
        }

        public bool HasTransforms
        {
            get { return _Matrix != null; }
        }

        public TypeInfo BlockTypes
        {
            get { return _BlockTypes; }
        }

        public bool IsGraphics
        {
            get { return _IsGraphics; }
        }

        public Matrix Matrix
        {
            get { return _Matrix; }
        }

        public double[] GlMatrix
        {
            get { return _GlMatrix; }
        }
    }
}

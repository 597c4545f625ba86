/*
 * Defines the identifiers and field descriptions used for graphics-ready point attributes and
 * rendering options. Each string constant is an identifier id. Each static property wraps one of
 * those ids in a new FieldDescription, together with the type info of the value the field holds.
 * The two Is* checks look only at Name.Id strings and match a family of names by prefix. So any
 * FieldDescription with a matching id qualifies, whatever type it declares.
 */
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;

using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization; 

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    /// <summary>
    /// Opaque containers for all well known field descriptions.
    /// </summary>
    public static class RenderingWellKnownFields
    {
        /// <summary>
        /// The names fall into families that share a prefix. The four location names start with
        /// SelviZa.Visualization.Location3DGraphics, and the three normal names start with
        /// SelviZa.Visualization.NormalPropertyGraphics. The prefix checks below rely on this. A
        /// new location or normal variant must keep its family's prefix, and any unrelated name
        /// given that prefix would be matched as well.
        /// </summary>
        public const string
            Location3DGraphicsDoublePropertyName = "SelviZa.Visualization.Location3DGraphicsDoubleProperty",
            Location3DGraphicsFloatPropertyName = "SelviZa.Visualization.Location3DGraphicsFloatProperty",
            Location3DGraphicsIntPropertyName = "SelviZa.Visualization.Location3DGraphicsInt",
            Location3DGraphicsShortPropertyName = "SelviZa.Visualization.Location3DGraphicsShort",

            NormalGraphicsFloatPropertyName = "SelviZa.Visualization.NormalPropertyGraphicsFloat",
            NormalGraphicsShortPropertyName = "SelviZa.Visualization.NormalPropertyGraphicsShort",
            NormalGraphicsSbytePropertyName = "SelviZa.Visualization.NormalPropertyGraphicsSbyte",

            Location3DPropertyGraphicsEncodingName = "SelviZa.Visualization.Location3DGraphicsEncoding",
            NormalPropertyGraphicsEncodingName = "SelviZa.Visualization.NormalPropertyGraphicsEncoding",
            NonUniformScaleTransformName = "SelviZa.Visualization.NonUniformScaleTransform",

            ComputeSplatRadiiOptionName = "SelviZa.Visualization.ComputeSplatRadiiOption",
            AllowGraphicsTypeSubstitionsOptionName = "SelviZa.Visualization.AllowGraphicsTypeSubstitutionsOption";



        /// <summary>
        /// This option flag is typed as bool. Like every property here, each read constructs a new
        /// FieldDescription instead of returning a cached one.
        /// </summary>
        public static FieldDescription ComputeSplatRadiiOption
            {
                get
                {
                    return new FieldDescription(
                        new Identifier(ComputeSplatRadiiOptionName),
                        ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(bool)),
                        false);
                }
            }


        /// <summary>
        /// This property is built from the constant AllowGraphicsTypeSubstitionsOptionName, whose
        /// string value spells out Substitutions. That string value is what becomes the identifier
        /// id.
        /// </summary>
        public static FieldDescription AllowGraphicsTypeSubstitutionsOption
            {
                get
                {
                    return new FieldDescription(
                        new Identifier(AllowGraphicsTypeSubstitionsOptionName),
                        ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(bool)),
                        false);
                }
            }

        /// <summary>
        /// The location variants differ only in name and element type: NVDouble3D, NVFloat3D,
        /// NVShort3D and NVInt3D for Double, Float, Short and Int. IsGraphicsLocationField accepts
        /// all four.
        /// </summary>
        public static FieldDescription Location3DGraphicsDoubleProperty
        {
            get
            {
                return new FieldDescription(
                    new Identifier(Location3DGraphicsDoublePropertyName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)),
                    false);
            }
        }

        public static FieldDescription Location3DGraphicsFloatProperty
        {
            get
            {
                return new FieldDescription(
                    new Identifier(Location3DGraphicsFloatPropertyName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVFloat3D)),
                    false);
            }
        }

        public static FieldDescription Location3DGraphicsShortProperty
        {
            get
            {
                return new FieldDescription(
                    new Identifier(Location3DGraphicsShortPropertyName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVShort3D)),
                    false);
            }
        }

        public static FieldDescription Location3DGraphicsIntProperty
        {
            get
            {
                return new FieldDescription(
                    new Identifier(Location3DGraphicsIntPropertyName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVInt3D)),
                    false);
            }
        }

        /// <summary>
        /// This is typed as NVDouble3D like the double location, but its name falls outside both
        /// prefixes, so neither Is* check matches it.
        /// </summary>
        public static FieldDescription NonUniformScaleTransform
        {
            get
            {
                return new FieldDescription(
                    new Identifier(NonUniformScaleTransformName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)),
                    false);
            }
        }

        /// <summary>
        /// The value held under this field is itself a FieldDescription, as the
        /// typeof(FieldDescription) type info below records.
        /// </summary>
        public static FieldDescription Location3DPropertyGraphicsEncoding
        {
            get
            {
                return new FieldDescription(
                    new Identifier(Location3DPropertyGraphicsEncodingName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(FieldDescription)),
                    false);
            }
        }

        /// <summary>
        /// Normals have a Short property (NVShort3D) and a Float property (NVFloat3D) here. Both
        /// names carry the normal prefix, so IsGraphicsNormalField matches them.
        /// </summary>
        public static FieldDescription NormalGraphicsShortProperty
        {
            get
            {
                return new FieldDescription(
                    new Identifier(NormalGraphicsShortPropertyName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVShort3D)),
                    false);
            }
        }

        public static FieldDescription NormalGraphicsFloatProperty
        {
            get
            {
                return new FieldDescription(
                    new Identifier(NormalGraphicsFloatPropertyName),
                    ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVFloat3D)),
                    false);
            }
        }

        /// <summary>
        /// Checks if field is a graphics location field or not.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool IsGraphicsLocationField(FieldDescription field)
        {
            // Ordinal prefix match: true for every name starting with
            // "SelviZa.Visualization.Location3DGraphics", which covers the Double, Float, Int and
            // Short location fields; Location3DGraphicsEncodingName shares the prefix but is
            // excluded.
            return field.Name.Id != Location3DPropertyGraphicsEncodingName &&
                0 == string.Compare(field.Name.Id, 0, "SelviZa.Visualization.Location3DGraphics", 0, ("SelviZa.Visualization.Location3DGraphics").Length);
        }


        /// <summary>
        /// Checks if field is a graphics normal field or not.
        /// </summary>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool IsGraphicsNormalField(FieldDescription field)
        {
            // True for every name starting with "SelviZa.Visualization.NormalPropertyGraphics",
            // which covers the Float, Short and Sbyte normals; NormalPropertyGraphicsEncodingName
            // shares the prefix but is excluded. A field whose Name.Id is shorter than the prefix
            // compares unequal.
            return field.Name.Id != NormalPropertyGraphicsEncodingName &&
                0 == string.Compare(field.Name.Id, 0, "SelviZa.Visualization.NormalPropertyGraphics", 0, ("SelviZa.Visualization.NormalPropertyGraphics").Length);
        }
    }
}

/*
 * Defines three field descriptions (a boolean, a string and a double), each named by its public
 * string constant; each property getter returns a Clone of a private static template instead of
 * the template itself.
 */
using SelviZa.ApiFramework.Core;
namespace SelviZa.CyclonePrivate.TruViewPublish
{
    public static class WellKnownFields
    {
        public const string ShowGeometriesOptionName = "SelviZa.TruViewPublish.Private.ShowGeometriesOption";
        public const string DatabaseNameFieldName = "SelviZa.TruViewPublish.Private.DatabaseNameField";
        public const string ModelOffsetFieldName = "SelviZa.TruViewPublish.Private.ModelOffsetField";
        public static FieldDescription ShowGeometries { get { return (FieldDescription)_ShowGeometriesOption.Clone(); } }
        public static FieldDescription DatabaseNameField { get { return (FieldDescription)_DatabaseNameField.Clone(); } }
        public static FieldDescription ModelOffsetField { get { return (FieldDescription)_ModelOffsetField.Clone(); } }


        /// <summary>
        /// These templates depend only on the const names, which are compile-time values, so their
        /// placement below the getters that clone them does not affect initialization.
        /// </summary>
        private static readonly FieldDescription _ShowGeometriesOption = new FieldDescription((Identifier)ShowGeometriesOptionName, TypeInfoFactory.GetTypeInfo(typeof(bool)), false);
        private static readonly FieldDescription _DatabaseNameField = new FieldDescription((Identifier)DatabaseNameFieldName, TypeInfoFactory.GetTypeInfo(typeof(string)), false);
        private static readonly FieldDescription _ModelOffsetField = new FieldDescription((Identifier)ModelOffsetFieldName, TypeInfoFactory.GetTypeInfo(typeof(double)), false);
    }
}

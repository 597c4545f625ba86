using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Tuples;

/******************************************************************************
This code sample demonstrates how to create a parameter for a client to pass to
an algorithm. It demonstrates how to register a parameter in code so that
remoting will work. This sample is constructed in the style used by the 
Geosystems Framework.
******************************************************************************/
namespace PceSampleApp.SampleCode
{
    /// <summary>
    /// Static helper class that contains the Type descriptions for types known by the Geosystems Framework.
    /// </summary>
    /// <remarks>This object provides a convenient place to store actual descriptions. We recommend
    /// providing properties that return a clone of the internal object -- otherwise clients can
    /// modify the internal members and then the system is in an unknown state. If clients routinely
    /// clone anyway, then the cost of cloning a second time is not prohibitive.</remarks>
    public static class WellKnownFields
    {
        /// <summary>
        /// Query parameter name.
        /// </summary>
        public const string QueryParameterName = "SampleCode.Parameter.Query";

        /// <summary>
        /// Filter parameter name.
        /// </summary>
        public const string FilterParameterName = "SampleCode.Parameter.Filter";

        /// <summary>
        /// Point list parameter name.
        /// </summary>
        public const string PointListParameterName = "SampleCode.Parameter.PointList";

        /// <summary>
        /// Gets the query parameter field description.
        /// </summary>
        /// <value>The query parameter field description.</value>
        public static FieldDescription QueryParameter
        {
            // A clone is returned so that callers cannot modify the shared static description. The
            // same applies to the two getters below.
            get { return (FieldDescription)_QueryParameter.Clone(); }
        }

        /// <summary>
        /// Gets the filter parameter field description.
        /// </summary>
        /// <value>The filter parameter field description.</value>
        public static FieldDescription FilterParameter
        {
            get { return (FieldDescription)_FilterParameter.Clone(); }
        }

        /// <summary>
        /// Gets the point list parameter field description.
        /// </summary>
        /// <value>The point list parameter field description.</value>
        public static FieldDescription PointListParameter
        {
            get { return (FieldDescription)_PointListParameter.Clone(); }
        }

        /// <summary>
        /// Each description pairs a parameter name with its remotable type. The names are the
        /// public constants above, which the algorithm uses to look up its inputs.
        /// </summary>
        private static readonly FieldDescription _PointListParameter = new FieldDescription(
            new Identifier(PointListParameterName), TypeInfoFactory.GetTypeInfo(typeof (IUniformValuesList<NVDouble3D>)), false);

        private static readonly FieldDescription _QueryParameter = new FieldDescription(
            new Identifier(QueryParameterName), TypeInfoFactory.GetTypeInfo(typeof (IRQuery)), false);

        /// <summary>
        /// The filter parameter is described as a templated type, not a plain type.
        /// </summary>
        private static readonly FieldDescription _FilterParameter = new FieldDescription(
            new Identifier(FilterParameterName), TypeInfoFactory.GetTemplatedTypeInfo(TemplateType.BoxedTypedNamedValues, 
            TypeInfoFactory.GetTypeInfo(typeof (NVFilter))), false);
    }
}

using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remotable interface for the property translator.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.PropertyTranslator", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPropertyTranslator : IRDataManagementService, IRRemotableService
    {
        /// <summary>
        /// Convert a property container between providers and/or sets of columns.
        /// </summary>
        /// <param name="source">Source of data to be translated.</param>
        /// <param name="location">Where to write the new data to.</param>
        /// <param name="requiredFields">Subset of fields that the source must provide.  This (along with <paramref name="defaultValues"/>) defines the output type of the target.</param>
        /// <param name="optionalFields">Additionally supported fields that will be converted if present in the source.</param>
        /// <param name="defaultValues">Values used to fill any fields from <paramref name="requiredFields"/> not available in the source.</param>
        /// <param name="options">Additional factory options e.g. 'CreateIfMissing'.</param>
        /// <returns>A running translation object, which you may cancel or just wait on.</returns>
        NVRunningTranslation Translate(
            IRPropertyContainer source,
            Identifier location,
            ICollection<FieldDescription> requiredFields,
            ICollection<FieldDescription> optionalFields,
            NVPrimitiveNamedValues defaultValues, 
            NVNamedValues options);

        /// <summary>
        /// Test whether this translator can translate a resource to a location.
        /// </summary>
        /// <param name="located">Resource that the translator will be asked to translate.</param>
        /// <param name="location">Where the translated data will be written.</param>
        bool CanTranslate(IRLocated located, Identifier location);

        /// <summary>
        /// Copy a property container to a new location.
        /// </summary>
        /// <param name="source">Source of data to be translated.</param>
        /// <param name="location">Where to write the new data to.</param>
        /// <returns>A running translation object, which you may cancel or just wait on.</returns>
        NVRunningTranslation CopyProperties(IRPropertyContainer source, Identifier location);
    }
}

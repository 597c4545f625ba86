using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remotable interface for the augmented property container factory.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.AugmentedPropertyContainerFactory", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRAugmentedPropertyContainerFactory : IRDataManagementService, IRRemotableService
    {
        /// <summary>
        /// Create a set of property containers that are linked together, and define the output of a requested merge.
        /// </summary>
        /// <param name="location">Unique identifier of the container to create.</param>
        /// <param name="parts">List of containers to be aggregated.</param>
        /// <param name="options">Optional settings to request the creation of particular containers, or other special behaviour.</param>
        /// <returns>Newly created aggregate.</returns>
        /// <seealso cref="IRPropertyContainerGroupFactory"/>
        IRAugmentedPropertyContainer CreateAugmentedProperties(
            Identifier location,
            IList<NVAggregateMemberSpecification> parts,
            NVNamedValues options);
    }
}

/*
 * Declares a remotable data-management service that adds one operation: publishing a collection of
 * transformed scan worlds to a target identifier, using options, a world transform and
 * organization info.
 */
namespace SelviZa.TruViewPublish {
    using System.Collections.Generic;
    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.DataManagement;
    using SelviZa.ApiFramework.Properties;
    using SelviZa.Cyclone;
    using SelviZa.Exceptions;
    using System.Reflection;
    using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

    [TypeInfo ("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.Publisher", 
            (TypeCategory)13, 
            "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPublisher : IRDataManagementService {

        /// <summary>
        /// Returns a progress monitor rather than a finished result, and takes the caller's
        /// IRClientNotifier callback as an argument.
        /// </summary>
        IVProgressMonitor Publish(
                Identifier writetoLoaction,
                ICollection<NVTransformedScanworld> scanWorlds, 
                NVPublishOptions options,
                NVTransform worldTransform,
                IRClientNotifier notification,
                NVOrganizationInfo organizationInfo);
    }
}

using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remotable interface for a mutable property container.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.MutablePropertyContainer", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRMutablePropertyContainer : IRPropertyContainer
    {
        /// <summary>
        /// Retrieve definition of fields that can be batch-mutated in this container.
        /// </summary>
        ICollection<NVMutationTarget> BatchMutableFields { get; }

        /// <summary>
        /// Use this object to perform queued updates to this container's mutable fields.
        /// </summary>
        IRBatchPropertyMutator GetBatchPropertyMutator();
    }
}

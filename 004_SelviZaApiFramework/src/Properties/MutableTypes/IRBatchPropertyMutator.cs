using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
    /// <summary>
    /// Remoted interface for the batch property mutator.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.BatchPropertyMutator", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRBatchPropertyMutator : IRSyncBatcher
    {
        /// <summary>
        /// Queue up a change to the fields specified by this mutator, with a given filter.
        /// </summary>
        /// <param name="filter">Selection applied to records of the mutated property container to determine which records to modify.</param>
        /// <param name="field"><see cref="FieldDescription"/> of field to be modified.</param>
        /// <param name="value">Desired value of field after the batch has been executed.</param>
        void QueueByFilter(NVFilter filter, FieldDescription field, IAnyProperty value);
    }
}

using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Properties
{
    /// <summary>
    /// Remote representation of an aggregated property container, i.e. one comprising a number of values from others stacked together.
    /// </summary>
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainerAggregate", TypeCategory.RemotableInterface,
    "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRPropertyContainerAggregate : IRPropertyContainer
    {
        /// <summary>
        /// Details of the containers aggregated in this container.
        /// </summary>
        IList<NVPropertyContainerInAggregate> Aggregated { get; }
    }
}

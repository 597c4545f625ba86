using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties
{
	/// <summary>
	/// A property container that holds the properties of its members one after the other.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainerGroup", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainerAggregate")]
	public interface IRPropertyContainerGroup : IRPropertyContainerAggregate
	{
	}

	/// <summary>
	/// A property container whose properties join the fields of its members record by record.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.AugmentedPropertyContainer", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainerAggregate")]
	public interface IRAugmentedPropertyContainer : IRPropertyContainerAggregate
	{
	}
}

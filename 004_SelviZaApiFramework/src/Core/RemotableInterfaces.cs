using System;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Marks an interface whose implementations are passed by reference, across process
	/// boundaries through remoting. Every IR* interface truncates to it.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface", TypeCategory.RemotableInterface, null)]
	public interface IRRemotableInterface
	{
	}

	/// <summary>
	/// How an object takes part in transactions.
	/// </summary>
	public enum TransactionSupportType
	{
		/// <summary>Changes take effect at once; there are no transactions.</summary>
		Volatile,
		/// <summary>One transaction at a time.</summary>
		SingleTransaction,
		/// <summary>Several transactions at a time, shared with other users.</summary>
		Shared,
		/// <summary>Same as <see cref="SingleTransaction"/>.</summary>
		Single = SingleTransaction
	}

	/// <summary>
	/// A remotable object that its user copies and releases.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Releasable", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRReleasable : IRRemotableInterface, ICloneable, IDisposable
	{
	}

	/// <summary>
	/// A remotable object that has a location.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Located", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRLocated : IRRemotableInterface
	{
		/// <summary>The location, a URL.</summary>
		Identifier Location { get; }
	}

	/// <summary>
	/// A remotable object that carries metadata about its data.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.MetadataContainer", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRMetadataContainer : IRRemotableInterface
	{
		/// <summary>The metadata that belongs to the data itself (counts, bounds, ...).</summary>
		NVElementaryNamedValues IntrinsicMetadata { get; }
	}

	/// <summary>
	/// A remotable container of data.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.DataContainer", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRDataContainer : IRReleasable
	{
	}

	/// <summary>
	/// A remotable collection of values.
	/// </summary>
	public interface IRCollection<T> : IRRemotableInterface
	{
	}

	/// <summary>
	/// A remotable list of values.
	/// </summary>
	public interface IRList<T> : IRCollection<T>
	{
	}

	/// <summary>
	/// A remotable collection of primitive named values of one type.
	/// </summary>
	public interface IRUniformCollection<T> : IRCollection<T>
	{
	}

	/// <summary>
	/// A remotable list of primitive named values of one type.
	/// </summary>
	public interface IRUniformList<T> : IRUniformCollection<T>, IRList<T>
	{
	}
}

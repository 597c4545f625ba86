using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core.Utilities;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Marks an interface whose implementations are passed by value: a local object that talks to
	/// its remote counterpart (an <see cref="IRemoteValueTypeInterface"/>).
	/// </summary>
	public interface IVValueTypeInterface
	{
	}

	/// <summary>
	/// Marks the remote counterpart of a value type interface.
	/// </summary>
	public interface IRemoteValueTypeInterface
	{
	}

	/// <summary>
	/// A value type interface that holds a remote resource until it is disposed.
	/// </summary>
	public interface IVCloseable : IVValueTypeInterface, IDisposable
	{
	}

	/// <summary>
	/// The common part of iterators.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.IteratorBase", TypeCategory.ValueTypeInterface, null)]
	public interface IVIteratorBase : IVCloseable
	{
		/// <summary>The type of the iterated values.</summary>
		TypeInfo IteratedType { get; }

		/// <summary>Whether another value can be retrieved.</summary>
		bool HasNext { get; }
	}

	/// <summary>
	/// An iterator over values.
	/// </summary>
	/// <typeparam name="T">The class of the iterated values.</typeparam>
	public interface IVIterator<T> : IVIteratorBase
	{
		/// <summary>The next value.</summary>
		T GetNext();

		/// <summary>The next values, at most count; fewer at the end of the iteration.</summary>
		IList<T> GetMultiNext(int count);
	}

	/// <summary>
	/// An iterator over primitive named values of one type, which can also be read as a packed
	/// byte stream.
	/// </summary>
	/// <typeparam name="T">The class of the iterated values.</typeparam>
	public interface IVUniformIterator<T> : IVIterator<T>
	{
		/// <summary>The remaining values as a stream of packed records.</summary>
		PropertyStream GetStream();

		/// <summary>A list of count blank values to pass to <see cref="FillNext"/>.</summary>
		IUniformValuesList<T> CreateBlanksToFill(int count);

		/// <summary>
		/// Fills the values of the list with the next values; returns how many were filled, fewer
		/// than the list holds at the end of the iteration.
		/// </summary>
		int FillNext(IUniformValuesList<T> blanksToFill);
	}

	/// <summary>
	/// An iterator that reads records together with a mutation cookie and writes changed records
	/// back under that cookie.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformRemotableMutator", TypeCategory.ValueTypeInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.IteratorBase")]
	public interface IVUniformMutator : IVIteratorBase
	{
		/// <summary>Reads packed records into the buffer; returns their count and cookie.</summary>
		NVCookieCount Read(byte[] buffer, int offset, int recordCount);

		/// <summary>Writes the packed records read under the cookie.</summary>
		void Write(byte[] buffer, int offset, NVCookieCount recordCount);
	}
}

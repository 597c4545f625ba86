using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// Base class for local iterators that only read from their remote iterator. The remote
	/// iterator is released as soon as the iteration is done.
	/// </summary>
	public abstract class LocalNonMutableIteratorBase : LocalIteratorBase
	{
		protected LocalNonMutableIteratorBase(TypeInfo iteratedType, IRemoteIterator remote)
			: base(iteratedType, remote, true)
		{
		}

		protected LocalNonMutableIteratorBase(SerializationInfo info, StreamingContext context)
			: base(info, context, true)
		{
		}

		/// <summary>
		/// The remote iterator; null once it has been released.
		/// </summary>
		protected IRemoteIterator RemoteIterator
		{
			get { return (IRemoteIterator)Remote; }
		}

		protected override bool RemoteHasNext
		{
			get { return RemoteIterator.HasNext; }
		}
	}
}

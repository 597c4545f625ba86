using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities.Collections
{
	/// <summary>
	/// Makes a new item for a recycler.
	/// </summary>
	public delegate T Builder<T>();

	/// <summary>
	/// Hands out items and takes them back for reuse.
	/// </summary>
	public interface IRecycler<T>
	{
		/// <summary>Whether <see cref="Get"/> can hand out an item now.</summary>
		bool CanGet();

		/// <summary>A recycled item, or a new one.</summary>
		T Get();

		/// <summary>Takes an item back for a later <see cref="Get"/>.</summary>
		void Recycle(T item);
	}

	/// <summary>
	/// A recycler that lets at most <c>capacity</c> items be handed out at once, reusing the items
	/// given back before it builds new ones. Not synchronised: callers serialise their calls.
	/// </summary>
	public class RecyclerWithLimit<T> : IRecycler<T>
	{
		private readonly int _Capacity;
		private readonly Builder<T> _Builder;
		private readonly Stack<T> _Free;
		private int _HandedOut;

		public RecyclerWithLimit(int capacity, Builder<T> builder)
		{
			_Capacity = capacity;
			_Builder = builder;
			_Free = new Stack<T>();
		}

		public bool CanGet()
		{
			return _HandedOut < _Capacity;
		}

		public T Get()
		{
			if (!CanGet())
			{
				throw new InvalidOperationException(string.Format("all {0} items are in use", _Capacity));
			}
			_HandedOut++;
			return _Free.Count > 0 ? _Free.Pop() : _Builder();
		}

		public void Recycle(T item)
		{
			_HandedOut--;
			_Free.Push(item);
		}
	}
}

using System;
using System.IO;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// The property stream of a local iterator: the iterated values as packed records. Subclasses
	/// read the bytes in <see cref="InnerRead"/> and call <see cref="SetDone"/> at the end of the
	/// data and <see cref="Abort"/> when the remote side fails.
	/// </summary>
	public abstract class ValueStream : PropertyStream
	{
		private readonly TypeInfo _StreamedType;
		private bool _IsClosed;
		private bool _IsAborted;
		private bool _IsDone;

		/// <summary>
		/// Constructs the stream of an iterator; the streamed type is the iterated type.
		/// </summary>
		protected ValueStream(LocalIteratorBase parent)
		{
			if (parent == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("parent");
			_StreamedType = parent.IteratedType;
		}

		/// <summary>Whether the end of the data has been reached.</summary>
		protected bool IsDone
		{
			get { return _IsDone; }
		}

		/// <summary>Marks the end of the data: further reads return 0.</summary>
		protected void SetDone()
		{
			_IsDone = true;
		}

		/// <summary>
		/// Releases the remote side after a failure; further reads throw.
		/// </summary>
		protected void Abort()
		{
			_IsAborted = true;
			InnerClearRemote();
		}

		/// <summary>
		/// Releases the remote resources the stream reads from.
		/// </summary>
		protected virtual void InnerClearRemote()
		{
		}

		/// <summary>
		/// Reads at most length bytes of the data; returns 0 at the end of the data.
		/// </summary>
		protected abstract int InnerRead(byte[] buffer, int index, int length);

		protected override void CheckClosed()
		{
			if (_IsClosed)
				throw SyroNo<ObjectClosedException>.ConstructFromResource(StringTable.ObjectClosed);
			if (_IsAborted)
				throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.IterationAborted);
		}

		public override TypeInfo StreamedType
		{
			get
			{
				CheckClosed();
				return _StreamedType;
			}
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			CheckClosed();
			if (count == 0 || _IsDone)
				return 0;
			return InnerRead(buffer, offset, count);
		}

		protected override void Dispose(bool disposing)
		{
			if (!_IsClosed)
			{
				_IsClosed = true;
				if (disposing)
					InnerClearRemote();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// A value stream that reads from another property stream.
	/// </summary>
	public abstract class DelegatingValueStream : ValueStream
	{
		protected DelegatingValueStream(LocalIteratorBase parent)
			: base(parent)
		{
		}

		/// <summary>The stream read from; null once released.</summary>
		protected abstract PropertyStream DelegateStream { get; }
	}
}

using System;
using System.Runtime.Serialization;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// The local side of an iterator over primitive named values of one type, read from a remote
	/// uniform iterator value by value, in blocks or as a stream of packed records.
	/// </summary>
	/// <typeparam name="T">The class of the iterated values.</typeparam>
	[Serializable, ValueTypeInterfaceTypeInfo(ClassPrefix = "com")]
	public class LocalUniformIterator<T> : LocalIterator<T>, IVUniformIterator<T>
		where T : NVPrimitiveNamedValues
	{
		[NonSerialized]
		private ValueStream _Stream;

		/// <summary>
		/// Constructs the local iterator of a remote iterator.
		/// </summary>
		/// <param name="iteratedType">The type of the iterated values.</param>
		/// <param name="remote">The remote iterator.</param>
		public LocalUniformIterator(TypeInfo iteratedType, IRemoteUniformIterator remote)
			: base(iteratedType, remote)
		{
		}

		public LocalUniformIterator(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The remote iterator; null once it has been released.
		/// </summary>
		protected IRemoteUniformIterator RemoteUniformIterator
		{
			get { return (IRemoteUniformIterator)Remote; }
		}

		/// <summary>
		/// Builds the stream returned by <see cref="GetStream"/>: by default one that reads packed
		/// records from the remote iterator.
		/// </summary>
		protected virtual ValueStream BuildStream()
		{
			return new RemoteBytesStream(this);
		}

		#region IVUniformIterator<T> Members

		public PropertyStream GetStream()
		{
			CheckState();
			if (_Stream == null)
				_Stream = BuildStream();
			return _Stream;
		}

		public IUniformValuesList<T> CreateBlanksToFill(int count)
		{
			CheckClosed();
			ListUniformValuesList<T> blanks = new ListUniformValuesList<T>(IteratedType, count);
			for (int i = 0; i < count; i++)
				blanks.Add((T)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(IteratedType));
			return blanks;
		}

		public int FillNext(IUniformValuesList<T> blanksToFill)
		{
			CheckGetState();
			int count;
			try
			{
				count = RemoteUniformIterator.FillNext(blanksToFill);
			}
			catch (Exception)
			{
				Abort();
				throw;
			}
			// A short fill marks the end, as a short batch does for GetMultiNext.
			if (count < blanksToFill.Count)
				SetStateDone();
			return count;
		}

		#endregion

		/// <summary>
		/// Reads the packed records of the remaining values from the remote iterator, a buffer of
		/// whole records at a time.
		/// </summary>
		private sealed class RemoteBytesStream : ValueStream
		{
			private readonly LocalUniformIterator<T> _Owner;
			private readonly int _RecordSize;
			private byte[] _Pending = new byte[0];
			private int _PendingIndex;
			private long _Position;

			public RemoteBytesStream(LocalUniformIterator<T> owner)
				: base(owner)
			{
				_Owner = owner;
				_RecordSize = owner.IteratedType.GetBytePackingSize();
			}

			/// <summary>
			/// Skips the rest of a partly read record.
			/// </summary>
			public override void Align()
			{
				CheckClosed();
				int partial = (int)(_Position % _RecordSize);
				if (partial != 0)
				{
					int skip = _RecordSize - partial;
					_PendingIndex += skip;
					_Position += skip;
				}
			}

			protected override int InnerRead(byte[] buffer, int index, int length)
			{
				if (_PendingIndex >= _Pending.Length)
				{
					int records = Math.Max(1, Math.Min(length / _RecordSize,
						PropertyStreamConverter.SmallHeapBufferRecordCount(_RecordSize)));
					byte[] next;
					try
					{
						// Remote iterators refuse to read past their end, so the end is asked first.
						next = _Owner.RemoteUniformIterator.HasNext
							? _Owner.RemoteUniformIterator.GetNextBytes(records) : null;
					}
					catch
					{
						Abort();
						throw;
					}
					if (next == null || next.Length == 0)
					{
						SetDone();
						return 0;
					}
					_Pending = next;
					_PendingIndex = 0;
				}
				int count = Math.Min(length, _Pending.Length - _PendingIndex);
				Buffer.BlockCopy(_Pending, _PendingIndex, buffer, index, count);
				_PendingIndex += count;
				_Position += count;
				return count;
			}
		}
	}
}

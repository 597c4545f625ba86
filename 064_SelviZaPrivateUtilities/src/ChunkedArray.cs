using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// An array of any length kept in chunks that each stay below
	/// <see cref="GCUtilities.SmallObjectMaxByteCount"/>, so that none goes to the large object heap.
	/// Every element starts as default(T).
	/// </summary>
	public class ChunkedArray<T> where T : struct
	{
		private readonly List<T[]> _Chunks = new List<T[]>();
		private readonly long _Length;

		/// <summary>
		/// Creates an array of <paramref name="length"/> elements.
		/// </summary>
		public ChunkedArray(long length)
		{
			_Length = length;
			for (long left = length; left > 0; left -= ChunkLength)
			{
				_Chunks.Add(new T[Math.Min(left, ChunkLength)]);
			}
		}

		/// <summary>
		/// The number of elements.
		/// </summary>
		public long Length
		{
			get { return _Length; }
		}

		/// <summary>
		/// Sets the element at <paramref name="index"/>.
		/// </summary>
		public void Set(long index, T value)
		{
			if (index < 0 || index >= _Length) throw new ArgumentOutOfRangeException("index");
			_Chunks[(int)(index / ChunkLength)][index % ChunkLength] = value;
		}

		/// <summary>
		/// A cursor that starts at <paramref name="position"/> and moves forward element by element.
		/// </summary>
		public ChunkedArrayCursor<T> GetChunkedArrayCursor(long position)
		{
			return new ChunkedArrayCursor<T>(_Chunks, position);
		}

		/// <summary>
		/// Elements per chunk.
		/// </summary>
		internal static readonly int ChunkLength = (GCUtilities.SmallObjectMaxByteCount - 1024) / Marshal.SizeOf(typeof(T));
	}

	/// <summary>
	/// A forward cursor over the elements of a <see cref="ChunkedArray{T}"/>.
	/// </summary>
	public class ChunkedArrayCursor<T> where T : struct
	{
		private readonly List<T[]> _Chunks;
		private long _Position;
		private int _ChunkIndex;
		private T[] _Chunk;
		private int _Offset;

		internal ChunkedArrayCursor(List<T[]> chunks, long position)
		{
			_Chunks = chunks;
			_Position = position;
			_ChunkIndex = (int)(position / ChunkedArray<T>.ChunkLength);
			_Chunk = _ChunkIndex < chunks.Count ? chunks[_ChunkIndex] : null;
			_Offset = (int)(position % ChunkedArray<T>.ChunkLength);
		}

		/// <summary>
		/// The element at <see cref="Position"/>.
		/// </summary>
		public T Current
		{
			get { return _Chunk[_Offset]; }
		}

		/// <summary>
		/// The index of the current element.
		/// </summary>
		public long Position
		{
			get { return _Position; }
		}

		/// <summary>
		/// Moves to the next element.
		/// </summary>
		public void Increment()
		{
			_Position++;
			if (++_Offset == _Chunk.Length)
			{
				_ChunkIndex++;
				_Chunk = _ChunkIndex < _Chunks.Count ? _Chunks[_ChunkIndex] : null;
				_Offset = 0;
			}
		}
	}
}

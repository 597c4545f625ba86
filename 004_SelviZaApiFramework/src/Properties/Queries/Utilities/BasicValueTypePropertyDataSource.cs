/*
 * Exposes the values of a query as a typed source of struct values T by forwarding its members to
 * a private nested CoreDataSource created in the constructor. The core pulls values into T[]
 * buffers through a ValueTypeArrayConverter and can copy single elements out as bytes. The outer
 * object owns the core and disposes it from its own Dispose.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Properties.Queries.Utilities {
	public class BasicValueTypePropertyDataSource<T> : ValueTypePropertyDataSource<T> where T : struct {
		public BasicValueTypePropertyDataSource(IRQuery query, int cachedElementCount)
		{
			// cachedElementCount is handed to the core as its bufferSize.
			_Core = new CoreDataSource(query, cachedElementCount);
		}

		public override bool CanRead
		{
			get { return _Core.CanRead; }
		}

		public override bool CanSeek
		{
			get { return _Core.CanSeek; }
		}

		public override bool CanTimeout
		{
			get { return _Core.CanTimeout; }
		}

		public override bool CanWrite
		{
			get { return _Core.CanWrite; }
		}

		protected override T TypedCurrent
		{
			get { return ((IEnumerator<T>)_Core).Current; }
		}

		protected override IEnumerator<T> InnerGetTypedEnumerator()
		{
			return ((IEnumerable<T>)_Core).GetEnumerator();
		}

		public override int Read(T[] buffer, int count)
		{
			return _Core.Read(buffer, count);
		}

		public override TypeInfo StreamedType
		{
			get { return _Core.StreamedType; }
		}

		public override bool MoveNext()
		{
			return _Core.MoveNext();
		}

		public override void Reset()
		{
			_Core.Reset();
		}

		protected override void CheckClosed()
		{
			_Core.PublicCheckClosed();
		}

		public override void Align()
		{
			_Core.Align();
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			return _Core.Read(buffer, offset, count);
		}
		public override int Read(IList<FieldBuffer> buffers, int count)
		{
			return ((PropertyStream)_Core).Read(buffers, count);
		}

		protected override void Dispose(bool disposing)
		{
			// The core is disposed only when disposing is true, so a call with false leaves it to
			// the base Dispose alone.
			if (disposing)
				_Core.Dispose();
			base.Dispose(disposing);
		}

		private CoreDataSource _Core;

		#region Private Helper Classes

		class CoreDataSource : InnerTypedPropertyDataSource<T, T[]>
		{
			public CoreDataSource(IRQuery query, int bufferSize) : base(query, bufferSize)
			{
				_StreamConverter = new ValueTypeArrayConverter<T>();
			}

			protected override T[] CreateBuffer(int bufferSize, IVUniformIterator<NVPrimitiveNamedValuesEx> iterator)
			{
				return new T[bufferSize];
			}

			/// <summary>
			/// Asks the converter for up to buffer.Length values from the core's Stream and returns
			/// the count the converter reports.
			/// </summary>
			protected override int FillBuffer(T[] buffer, IVUniformIterator<NVPrimitiveNamedValuesEx> iterator)
			{
				return _StreamConverter.FromPropertyStream(Stream, buffer, buffer.Length);
			}

			protected override void BufferToBytes(T[] source, int sourceOffset, byte[] destination, int destinationOffset)
			{
				// Copies the single element at sourceOffset into destination, starting at
				// destinationOffset.
				CopyUtilities<T>.CopyFrom(ref source[sourceOffset], destination, destinationOffset);
			}

			protected override int InnerRead(T[] buffer, int count)
			{
				// Unlike FillBuffer, which reads from Stream, this passes the core itself to the
				// converter, so count values are read through the core's own stream members.
				return _StreamConverter.FromPropertyStream(this, buffer, count);
			}

			private ValueTypeArrayConverter<T> _StreamConverter;
		}

		#endregion Private Helper Classes
	}
}

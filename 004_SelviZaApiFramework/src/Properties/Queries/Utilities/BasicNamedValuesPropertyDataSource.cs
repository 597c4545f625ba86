#region using

using System;
using System.Collections.Generic;
using System.IO;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;

using SelviZa.PrivateUtilities;

#endregion

namespace SelviZa.ApiFramework.Properties.Queries.Utilities
{
	/// <summary>
	/// A basic <see cref="NamedValuesPropertyDataSource"/>
	/// </summary>
	/// <remarks>
	/// Used when converting an existing apiframfwork1 query to an apiframework2 query, as a way of
	/// dynamically creating NamedValue query data
	/// </remarks>
	public class BasicNamedValuesPropertyDataSource
		: NamedValuesPropertyDataSource
	{
		/// <summary>
		/// A typed property data source specific to <see cref="NVPrimitiveNamedValuesEx"/> types.
		/// </summary>
		private class CoreDataSource
			: InnerTypedPropertyDataSource<NVPrimitiveNamedValuesEx, IUniformValuesList<NVPrimitiveNamedValuesEx>>
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="query">The query that created this data source</param>
			/// <param name="bufferSize">The number elements to cache</param>
			public CoreDataSource(IRQuery query, int bufferSize)
				: base(query, bufferSize)
			{
			}

			#region Protected Methods (3) 

			/// <summary>
			/// The buffer is created by the iterator with bufferSize blank elements, so FillBuffer
			/// and InnerRead can overwrite entries in place rather than allocating new ones.
			/// </summary>
			protected override IUniformValuesList<NVPrimitiveNamedValuesEx> CreateBuffer(int bufferSize, IVUniformIterator<NVPrimitiveNamedValuesEx> iterator)
			{
				return iterator.CreateBlanksToFill(bufferSize);
			}

			protected override int FillBuffer(IUniformValuesList<NVPrimitiveNamedValuesEx> buffer, IVUniformIterator<NVPrimitiveNamedValuesEx> iterator)
			{
				// The return value is the number of elements actually filled, which may be less
				// than the buffer size near the end of the data.
				return iterator.FillNext(buffer);
			}

			protected override void BufferToBytes(IUniformValuesList<NVPrimitiveNamedValuesEx> source, int sourceOffset, byte[] destination, int destinationOffset)
			{
				// Exactly one element, at sourceOffset, is serialized into the byte array from
				// destinationOffset on; the serializer is disposed before returning.
				using (var serializer = new PrimitiveNamedValuesSerializer(destination, destinationOffset))
					source[sourceOffset].Serialize(serializer);
			}
			#endregion 

			protected override int InnerRead(IUniformValuesList<NVPrimitiveNamedValuesEx> buffer, int count)
			{
				int currentOffset = 0;
				// The deserializer reads from this data source's own byte stream; the
				// NoCloseStream wrapper stops disposing the deserializer from closing this source.
				using (var deserializer = new PrimitiveNamedValuesDeserializer(new NoCloseStream(this)))
				{
					for (int i = 0; i < count; i++)
					{
						try
						{
							// Each element is deserialized into an existing buffer entry, so the
							// buffer must already hold at least count entries.
							buffer[i].Deserialize(deserializer);
							currentOffset++;
						}
						catch (EndOfStreamException)
						{
							// Running out of bytes ends the read quietly; the element that hit the
							// end is not counted.
							break;
						}
					}
				}
				// Returns how many elements were fully read, from 0 up to count, with 0 when the
				// stream is already at its end.
				return currentOffset;
			}
		}

		private CoreDataSource _Core = null;

		/// <summary>
		/// Creates the property data source.
		/// </summary>
		/// <param name="query">The owning query</param>
		/// <param name="cachedElementCount">The number elements to cache</param>
		public BasicNamedValuesPropertyDataSource(IRQuery query, int cachedElementCount)
		{
			// All stream, enumeration and read members forward to this inner source, so its state
			// is the only state of this object.
			_Core = new CoreDataSource(query, cachedElementCount);
		}

		/// <inheritdoc/>
		public override bool CanRead
		{
			get { return _Core.CanRead; }
		}

		/// <inheritdoc/>
		public override bool CanSeek
		{
			get { return _Core.CanSeek; }
		}

		/// <inheritdoc/>
		public override bool CanTimeout
		{
			get { return _Core.CanTimeout; }
		}

		/// <inheritdoc/>
		public override bool CanWrite
		{
			get { return _Core.CanWrite; }
		}

		/// <inheritdoc/>
		protected override NVPrimitiveNamedValuesEx TypedCurrent
		{
			// The cast picks the typed IEnumerator implementation of Current on the inner source.
			get { return ((IEnumerator<NVPrimitiveNamedValuesEx>)_Core).Current; }
		}

		/// <inheritdoc/>
		protected override IEnumerator<NVPrimitiveNamedValuesEx> InnerGetTypedEnumerator()
		{
			return ((IEnumerable<NVPrimitiveNamedValuesEx>)_Core).GetEnumerator();
		}

		#region IVUniformEnumerator<NVPrimitiveNamedValuesEx> Members 

		/// <inheritdoc/>
		public override int Read(IUniformValuesList<NVPrimitiveNamedValuesEx> buffer, int count)
		{
			return _Core.Read(buffer, count);
		}


		#endregion

		#region IRPropertyStream Members 

		/// <inheritdoc/>
		public override TypeInfo StreamedType
		{
			get { return _Core.StreamedType; }
		}

		/// <inheritdoc/>
		public override bool MoveNext()
		{
			return _Core.MoveNext();
		}

		/// <inheritdoc/>
		public override void Reset()
		{
			_Core.Reset();
		}

		/// <inheritdoc/>
		protected override void CheckClosed()
		{
			_Core.PublicCheckClosed();
		}
		#endregion

		#region IUniformRandomAccessByteStream Members 

		/// <inheritdoc/>
		public override void Align()
		{
			_Core.Align();
		}

		/// <inheritdoc/>
		public override int Read(byte[] buffer, int offset, int count)
		{
			return _Core.Read(buffer, offset, count);
		}

		#endregion

		#region Implementation of IPropertyStream 

		/// <inheritdoc/>
		public override int Read(IList<FieldBuffer> buffers, int count)
		{
			return ((PropertyStream)_Core).Read(buffers, count);
		}

		#endregion

		#region IDisposable Members 

		/// <inheritdoc/>
		protected override void Dispose(bool disposing)
		{
			// The inner source is disposed only for explicit disposal, not during finalization.
			if (disposing)
				_Core.Dispose();
			base.Dispose(disposing);
		}
		#endregion
	}
}

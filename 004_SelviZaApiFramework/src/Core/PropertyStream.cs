using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// An object that provides access to the external representation of properties of packable types.
	/// </summary>
	public abstract class PropertyStream : Stream
	{
		/// <summary>
		/// Checks whether the Stream is closed. If the Stream is not closed, does nothing.
		/// </summary>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		protected abstract void CheckClosed ();

		#region PropertyStream-specific members
		/// <summary>
		/// Retrieves the type being streamed.
		/// </summary>
		/// <returns>The streamed type.</returns>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		public abstract TypeInfo StreamedType { get; }

		/// <summary>
		/// Aligns the next data in the stream with the start of a full element.
		/// </summary>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		public abstract void Align ();

		/// <summary>
		/// Consumes <paramref name="count"/> elements from the stream, placing them in <paramref name="buffers"/>. The
		/// streamed type should be primitive, though this is not verified.
		/// </summary>
		/// <param name="buffers">The buffers, in which to read the data.</param>
		/// <param name="count">The number of elements to read.</param>
		/// <returns>The number of read elements.</returns>
		public virtual int Read (IList<FieldBuffer> buffers, int count)
		{
			// Every read begins on an element boundary, so the byte offsets computed below always
			// start at field zero of an element.
			CheckClosed ();
			Align ();

			int elementByteSize = StreamedType.GetBytePackingSize ();

			// The scratch buffer is capped at the small-object limit so it stays off the large
			// object heap. For example, with a limit of 85000 bytes and 12-byte elements, 7083
			// elements fit per chunk.
			int elementsPerBuffer = GCUtilities.SmallObjectMaxByteCount / elementByteSize;

			int elementsToRead = Math.Min (count, elementsPerBuffer);

			// One scratch buffer is reused for every chunk, and it is never larger than count
			// elements. When count is zero the buffer is empty and the loop does not run.
			byte[] commonBuffer = new byte[elementsToRead * elementByteSize];

			int remainingElements = count;
			int elementsRead = 0;

			while (remainingElements > 0)
			{
				int thisElementCount = Math.Min (remainingElements, elementsToRead);

				// The stream may return fewer bytes than asked for, so the result is only trusted
				// once it lands on a whole element.
				int bytesRead = Read (commonBuffer, 0, thisElementCount * elementByteSize);

				// A partial element is completed with further reads. With 8-byte elements and 13
				// bytes read, 3 more bytes are requested; if the stream ends before that, the data
				// is rejected as misaligned.
				while (bytesRead % elementByteSize != 0)
				{
					int remainingBytes = elementByteSize - bytesRead % elementByteSize;
					int lastBytesRead = Read (commonBuffer, bytesRead, remainingBytes);
					if (lastBytesRead == 0)
						throw SyroNo<InvalidDataException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
							StringTable.NotAlignedPropertyStreamRead);
#pragma warning restore 436, 612, 618
					bytesRead += lastBytesRead;
				}

				int fullElementsRead = bytesRead / elementByteSize;

				// No complete element means the stream is exhausted, so the method returns fewer
				// than count elements rather than looping forever.
				if (fullElementsRead == 0)
					break;

				// The buffers are taken in field order: the first buffer receives field 0, the
				// next field 1, and so on. There must be no more buffers than the streamed type
				// has fields.
				int fieldIndex = 0;
				foreach (FieldBuffer buffer in buffers)
				{
					byte[] destination = buffer.Buffer;

					// The source starts at this field's byte offset within the first packed
					// element of the chunk.
					int sourceIndex = StreamedType.GetBytePackingOffsetByIndex (fieldIndex);
					int byteCount = StreamedType.GetBytePackingSizeOfFields (fieldIndex, fieldIndex);
					// Each buffer is filled contiguously after what earlier chunks wrote. With a
					// 4-byte field, Start 0 and 100 elements already read, writing resumes at byte
					// 400.
					int currentIndex = buffer.Start + elementsRead * byteCount;

					for (int index = 0; index < fullElementsRead; ++ index)
					{
						for (int localIndex = currentIndex; localIndex < currentIndex + byteCount; ++ localIndex)
						{
							destination [localIndex] = commonBuffer [sourceIndex];
							++ sourceIndex;
						}

						// This skips the other fields of the packed element. With a 12-byte
						// element and a 4-byte field, it jumps 8 bytes to reach the same field in
						// the next element.
						sourceIndex += elementByteSize - byteCount;
						currentIndex += byteCount;
					}

					++fieldIndex;
				}

				remainingElements -= fullElementsRead;
				elementsRead += fullElementsRead;
			}

			return elementsRead;
		}
		#endregion

		#region Stream overrides
		/// <summary>
		/// Determines whether or not the stream is readable.
		/// </summary>
		/// <value>True.</value>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		public override bool CanRead
		{
			get
			{
				CheckClosed ();

				// The closed check comes first, so these capability queries throw on a closed
				// stream instead of reporting a value.
				return true;
			}
		}
		/// <summary>
		/// Determines whether or not the stream is seekable.
		/// </summary>
		/// <value>False.</value>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		public override bool CanSeek
		{
			get
			{
				CheckClosed ();

				return false;
			}
		}
		/// <summary>
		/// Determines whether or not the stream can time out.
		/// </summary>
		/// <value>False.</value>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		public override bool CanTimeout
		{
			get
			{
				CheckClosed ();

				return false;
			}
		}
		/// <summary>
		/// Determines whether or not the stream is writable.
		/// </summary>
		/// <value>False.</value>
		/// <exception cref="ObjectClosedException">If the stream is closed.</exception>
		public override bool CanWrite
		{
			get
			{
				CheckClosed ();

				return false;
			}
		}
		/// <summary>
		/// Retrieves the length of the stream.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override long Length
		{
			get
			{
				// The stream is forward-only with no known length, so Length and Position always
				// throw rather than return an estimate.
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
		}
		/// <summary>
		/// Retrieves the position of the stream.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override long Position
		{
			get
			{
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
			set
			{
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
		}
		/// <summary>
		/// Retrieves the read timeout of the stream.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override int ReadTimeout
		{
			get
			{
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
			set
			{
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
		}
		/// <summary>
		/// Retrieves the write timeout of the stream.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override int WriteTimeout
		{
			get
			{
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
			set
			{
				throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
					StringTable.EmptyString);
#pragma warning restore 436, 612, 618
			}
		}
		/// <summary>
		/// Attempts to move the stream.
		/// </summary>
		/// <param name="offset">The desired offset.</param>
		/// <param name="origin">The place from which to begin seeking.</param>
		/// <returns>Nothing.</returns>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override long Seek (long offset, SeekOrigin origin)
		{
			// Seeking is never supported, which matches CanSeek returning false.
			throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
				StringTable.EmptyString);
#pragma warning restore 436, 612, 618
		}
		/// <summary>
		/// Inherited, but not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override void Flush ()
		{
			throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
				StringTable.EmptyString);
#pragma warning restore 436, 612, 618
		}

		/// <summary>
		/// Inherited, but not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override void SetLength (long value)
		{
			throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
				StringTable.EmptyString);
#pragma warning restore 436, 612, 618
		}
		/// <summary>
		/// Inherited, but not supported.
		/// </summary>
		/// <exception cref="NotSupportedException">Always.</exception>
		public override void Write (byte[] buffer, int offset, int count)
		{
			// The stream is read-only, matching CanWrite; Write always throws.
			throw SyroNo<NotSupportedException>.ConstructFromResource (
#pragma warning disable 436, 612, 618 // This obsolescence relates to the matching of the signatures of the deprecated overloads of ConstructFromResource and the superseding methods - ie. that this is a transitional overload provided for version 2.0, and is scheduled for removal in a future release
				StringTable.EmptyString);
#pragma warning restore 436, 612, 618
		}
		#endregion
	}
}

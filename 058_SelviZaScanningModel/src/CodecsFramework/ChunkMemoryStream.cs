using System;
using System.Collections.Generic;
using System.IO;

namespace SelviZa.ScanningModel.CodecsFramework
{
    /// <summary>
    /// A read-only, forward-only stream over the byte chunks of an enumerator, read in order as if
    /// they were one array. Chunks are pulled only when the previous one is used up.
    /// </summary>
    public class ChunkMemoryStream : Stream
    {
        /// <summary>
        /// Null once the stream is closed.
        /// </summary>
        private IEnumerator<byte[]> _Chunks;

        private byte[] _CurrentChunk;
        private int _CurrentChunkIndex;
        private bool _ReachedEnd;
        private long _Position;

        /// <summary>
        /// The constructor of this stream.
        /// </summary>
        /// <param name="chunks">The enumerator of the chunks; the stream disposes it when closed.</param>
        public ChunkMemoryStream(IEnumerator<byte[]> chunks)
        {
            if (chunks == null)
            {
                throw new ArgumentNullException("chunks");
            }
            _Chunks = chunks;
        }

        public override bool CanRead
        {
            get { return _Chunks != null; }
        }

        public override bool CanSeek
        {
            get { return false; }
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override long Length
        {
            get { throw new NotSupportedException(); }
        }

        public override long Position
        {
            get { return _Position; }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            if (_Chunks == null)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }

            int read = 0;
            while (count > 0)
            {
                if (_CurrentChunk == null || _CurrentChunkIndex == _CurrentChunk.Length)
                {
                    if (_ReachedEnd || !_Chunks.MoveNext())
                    {
                        _ReachedEnd = true;
                        break;
                    }
                    _CurrentChunk = _Chunks.Current;
                    _CurrentChunkIndex = 0;
                    // A null chunk counts as an empty one.
                    if (_CurrentChunk == null)
                    {
                        continue;
                    }
                }

                int n = Math.Min(count, _CurrentChunk.Length - _CurrentChunkIndex);
                Buffer.BlockCopy(_CurrentChunk, _CurrentChunkIndex, buffer, offset, n);
                _CurrentChunkIndex += n;
                offset += n;
                count -= n;
                read += n;
            }

            _Position += read;
            return read;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _Chunks != null)
            {
                _Chunks.Dispose();
            }
            _Chunks = null;
            _CurrentChunk = null;
            base.Dispose(disposing);
        }
    }
}

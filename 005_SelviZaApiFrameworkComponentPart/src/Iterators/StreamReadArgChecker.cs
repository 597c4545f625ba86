namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using System;

    using SelviZa.Exceptions;

    using SelviZa.ApiFramework.Core;

    /// <summary>
    /// <see cref="Stream"/> data reading parameter checker.
    /// Normally stateless, may also be associated with one <see cref="Stream"/> instance if needed..
    /// </summary>
    public class StreamReadArgChecker
    {
        /// <summary>
        /// Validates the arguments of a stream read call.
        /// </summary>
        /// <param name="buffer">The buffer to read into.</param>
        /// <param name="offset">The start offset in the buffer.</param>
        /// <param name="count">The number of bytes to read.</param>
        public void CheckReadArgs( byte[] buffer, int offset, int count )
        {
            if( null == buffer )
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "buffer" );
            }
            if( count < 0 )
            {
                throw SyroNo<ArgumentOutOfRangeException>.ConstructFromResource( StringTable.NoNegativeAllowed, "count" /* not named, since it's exactly like the function parameter */ );
            }
            // count is validated before offset, so when both are negative the reported argument is
            // count.
            if( offset < 0 )
            {
                throw SyroNo<ArgumentOutOfRangeException>.ConstructFromResource( StringTable.NoNegativeAllowed, "offset" /* not named, since it's exactly like the function parameter */ );
            }
            // The range must fit entirely inside the buffer; an offset of 8 with a count of 4
            // needs a buffer length of at least 12.
            if( offset + count > buffer.Length )
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource( StringTable.ArrayTooSmall, "buffer" );
            }
        }
    }
}

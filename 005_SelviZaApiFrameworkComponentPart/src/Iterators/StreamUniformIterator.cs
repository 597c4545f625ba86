namespace SelviZa.ApiFramework.ComponentParts.Iterators
{
    using System;
    using System.Collections.Generic;

    using SelviZa.Exceptions;

    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.Core.Utilities;

    /// <summary>
    /// An iterator for <see cref="ServerPropertyStream"/>.
    /// </summary>
    /// <typeparam name="T">A primitive NamedValues type for iteration.</typeparam>
    [System.Reflection.Obfuscation( Exclude=true ,ApplyToMembers=false )]
    public partial class StreamUniformIterator<T> : RemoteIteratorBase<T>, IRemoteUniformIterator where T : NVPrimitiveNamedValues
    {
        private PrimitiveNamedValuesDeserializer _Properties;
        private T _Template;

        /// <summary>
        /// Initializes a new instance of the StreamIterator class.
        /// </summary>
        /// <param name="properties">The stream to iterate.</param>
        public StreamUniformIterator( ServerPropertyStream properties ) : base( properties.StreamedType )
        {
            try
            {
                // The stream's element type must be exactly T; a subclass or other NamedValues
                // type is rejected.
                if( properties.StreamedType.DotNetType != typeof( T ) )
                {
                    throw IllegalArgumentExceptionFactory.ConstructFromArgumentName( "properties" );
                }
                _Properties = new PrimitiveNamedValuesDeserializer( properties );
                // ownership is transfered to _Properties
                properties = null;
                // An empty stream marks the iterator done immediately, so HasNext is false before
                // any read.
                CheckStreamAndSetDone();
            }
            catch
            {
                if( null != properties )
                {
                    properties.Dispose();
                }
                // Releases the deserializer, which also closes the stream it took over; calling it
                // again later does nothing because _Properties is then null.
                InnerDispose( true );
                // suppress the finalizer.
                GC.SuppressFinalize( this );
                throw;
            }
        }

        internal ServerPropertyStream Stream
        {
            get
            {
                return (ServerPropertyStream)_Properties.BaseStream;
            }
        }

        /// <summary>
        /// Retreives the next element of the iteration in a byte[] form
        /// </summary>
        /// <returns>The next element of the iteration.</returns>
        public byte[] GetNextBytes( int count )
        {
            Checks();

            // The byte size is count times the record packing size; for a count of 3 and a 16-byte
            // record the buffer holds 48 bytes.
            byte[] buffer = new byte[count * IteratedTypeInfo.GetBytePackingSize()];
            int availableLength = buffer.Length;
            int index = 0;

            while( availableLength > 0 )
            {
                int readSize = _Properties.Read( buffer, index, availableLength );
                if( readSize == 0 )
                {
                    break;
                }
                index += readSize;
                availableLength -= readSize;
            }

            // A short read means the end was reached during this call, so the iterator is marked
            // done and notified and only the bytes actually read are returned.
            if( availableLength > 0 )
            {
                // EOF reached
                SetDone();
                UserNotified();
                byte[] temp = new byte[index];
                Buffer.BlockCopy( buffer, 0, temp, 0, index );
                buffer = temp;
            }
            else
            {
                // After a full read, checks ahead whether the stream is now exhausted so that
                // HasNext turns false without an extra failing call.
                CheckStreamAndSetDone();
            }

            return buffer;
        }

        /// <summary>
        /// Fills blanks with data. prerequiste: uniform values
        /// </summary>
        /// <param name="blanksToFill">the blanks to fill</param>
        /// <returns>the number of elements filled.</returns>
        public int FillNext( IUniformValuesListBase blanksToFill )
        {
            IUniformValuesList<T> fillTyped = (IUniformValuesList<T> )blanksToFill;
            return FillNext( fillTyped );
        }

        private void CheckStreamAndSetDone()
        {
            if( Stream.EndOfStream )
            {
                // if we will grab remaining data all available data is in the stream, so no reason to
                // Close is thereis nothing more to read
                SetDone();
            }
        }

        /// <summary>
        /// Creates a uniform collection that can contain all the values that will be retrieved in MultiNext
        /// </summary>
        /// <param name="count">Count of elements that should be retrieved</param>
        /// <returns>A collection that can contain all the values that will be retrieved in MultiNext</returns>
        protected override IList<T> CreateMultiNextCollection( int count )
        {
            TypeInfo uniformTypeInfo = TypeInfoFactory.GetTemplatedTypeInfo( TemplateType.UniformValuesList, IteratedTypeInfo );
            return (IUniformValuesList<T> )ValueTypeCollectionBuilder.CreateCollection( uniformTypeInfo, count );
        }

        /// <summary>
        /// Retreives the next element of the iteration.
        /// <exception cref="SelviZa.ApiFramework.Core.IteratorOutOfRangeException">If the iteration is complete. </exception>
        /// </summary>
        /// <returns>The next element of the iteration.</returns>
        protected override T InnerNext()
        {
            T res = ConstructValue();
            // The end check runs after each value, so the last element returned by InnerNext
            // already makes HasNext false.
            CheckStreamAndSetDone();
            return res;
        }

        private void FillBlank( T blank )
        {
            blank.Deserialize( _Properties );
        }

        private void InnerDispose( bool disposing )
        {
            // Close is called only on the disposing path, and clearing the field prevents a second
            // close.
            if( disposing && null != _Properties )
            {
                _Properties.Close();
                _Properties = null;
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations.
        /// </summary>
        /// <param name="disposing"> Indicates if it is safe to access managed objects.</param>
        protected override void Dispose(bool disposing)
        {
            InnerDispose( disposing );
        }

        /// <summary>
        /// <para>Fills the given <see cref="IUniformValuesList{T}"/> with the next elements to the list. </para>
        /// <para> Returns the number of added elemnts to the given list parameter.</para>
        /// <exception cref="IteratorOutOfRangeException">if the iteration is complete. </exception>
        /// </summary>
        /// <param name="blanksToFill">the list of blank objects to fill with iteration elements</param>
        /// <returns>the number of elements added to the given list.</returns>
        public int FillNext( IUniformValuesList<T> blanksToFill )
        {
            Checks();

            int fillValCount;
            int fillSize = ( (IUniformValuesListBase)blanksToFill ).Count;
            // Stops when the list is full or the iteration ends, so the return value can be
            // smaller than the list size.
            for( fillValCount = 0; fillValCount < fillSize && HasNext; fillValCount++ )
            {
                FillBlank( ( (IList<T>)blanksToFill )[fillValCount] );
                // avoid yet another reader exception: if we will grab remaining data 
                // all available data is in the stream, so no reason to FillNext is there is nothing more to read
                CheckStreamAndSetDone();
            }

            return fillValCount;
        }
    }
}

namespace SelviZa.ApiFramework.Core.Utilities
{
    using System.Collections.Generic;

    using SelviZa.Exceptions;
    using SelviZa.PrivateUtilities;

    /// <summary>
    /// Converter which input is a <see cref="TypeInfo"/> and can convert from byte stream to <see cref="FieldBuffer"/>s,
    /// <see cref="NVPrimitiveNamedValuesEx"/> or from <see cref="FieldBuffer"/>s to <see cref="NVPrimitiveNamedValuesEx"/>.
    /// </summary>
    public class PropertyStreamConverter
    {
        #region Constructors and Destructor

        /// <summary>
        /// Constructs <see cref="PropertyStreamConverter"/>.
        /// </summary>
        /// <param name="type">
        /// <see cref="TypeInfo"/> which describes the underlying data types.
        /// </param>
        public PropertyStreamConverter(TypeInfo type)
        {
            if (type == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");

            this._TypeInfo = type;
            this._Offsets = new int[type.Fields.Count];
            this._Sizes = new int[type.Fields.Count];

            // Offsets and sizes are cached once per field so the copy loops do not query TypeInfo
            // per record.
            for (int i = 0; i < type.Fields.Count; ++i)
            {
                this.Offsets[i] = type.GetBytePackingOffsetByIndex(i);
                // Size of the single field range i..i, i.e. one field's width in a packed record.
                this.Sizes[i] = type.GetBytePackingSizeOfFields(i, i);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The <see cref="TypeInfo"/> defined in the constructor.
        /// </summary>
        public TypeInfo Type
        {
            get
            {
                return this._TypeInfo;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Constructs a new outgoing (or output) <see cref="NVPrimitiveNamedValuesEx"/> which is filled with the default content (0).
        /// </summary>
        /// <returns>
        /// The new <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        public NVPrimitiveNamedValuesEx NewBlank()
        {
            // Lazily built once; later calls clone it, so callers never share or change the cached
            // template.
            if (this._Blank == null)
            {
                this._Blank = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(this._TypeInfo);
            }

            return (NVPrimitiveNamedValuesEx)this._Blank.Clone();
        }

        /// <summary>
        /// The offset of fields in a streamed record, defined by a <see cref="IDictionary{TKey,TValue}"/> container, or sub class of this interface.
        /// The value type is of <see cref="TypeInfo.UnknownSize"/>, if there is a dynamic variable usage.
        /// </summary>
        public int[] Offsets
        {
            get
            {
                return this._Offsets;
            }
        }

        /// <summary>
        /// The size of fields in a streamed record, defined by the TypeInfo.
        /// The sizes are of <see cref="TypeInfo.UnknownSize"/>, if there is any dynamic variable.
        /// </summary>
        public int[] Sizes
        {
            get
            {
                return this._Sizes;
            }
        }

        /// <summary>
        /// Compute the number of records in N bytes.
        /// </summary>
        /// <param name="numberOfBytes">The number of bytes</param>
        /// <returns>The number of records</returns>
        /// <exception cref="IllegalArgumentException">If <paramref name="numberOfBytes"/> is of the wrong size</exception>
        public int NumberOfRecordsInBytes(int numberOfBytes)
        {
            int numRecordFromSize = this._TypeInfo.GetBytePackingSize();
            // The byte count must be a whole number of records; e.g. a 12-byte record accepts 36
            // bytes (3 records) and rejects 40.
            if (numberOfBytes % numRecordFromSize != 0)
            {
                throw IllegalArgumentExceptionFactory
                        .ConstructFromArgumentName("numberOfBytes");
            }

            return numberOfBytes / numRecordFromSize;
        }

        /// <summary>
        /// Compute the number of records we can fit in the small object heap of the GC.
        /// </summary>
        /// <param name="recordSize">The size of one record in bytes</param>
        /// <returns>The number of records to put in a buffer to put on the small object heap</returns>
        public static int SmallHeapBufferRecordCount(int recordSize)
        {
            int smallObjectMaxByteCount = GCUtilities.SmallObjectMaxByteCount;
            // Subtracting 1 keeps the buffer strictly below the limit; e.g. a limit of 85000 and
            // 12-byte records give 84999 / 12 = 7083 records, 84996 bytes. A zero record size
            // throws divide by zero.
            return (smallObjectMaxByteCount - 1) / recordSize;
        }

        /// <summary>
        /// Computes the size of the buffer to use. The size is combined so to always fit in the small object heap of the GC.
        /// </summary>
        public int SmallHeapStreamRecordCount
        {
            get
            {
                int recordSize = this.Type.GetBytePackingSize();

                return SmallHeapBufferRecordCount(recordSize);
            }
        }

        /// <summary>
        /// Construct an array of <see cref="IList{T}"/> of <see cref="FieldBuffer"/>,
        /// one for each (field type). Each buffer has the size of the parameter.
        /// </summary>
        /// <param name="numRecords">
        /// The number of records.
        /// </param>
        /// <returns>
        /// The byte buffer.
        /// </returns>
        public IList<FieldBuffer> MakeBuffers(int numRecords)
        {
            // create the output
            List<FieldBuffer> result = new List<FieldBuffer>(this._TypeInfo.Fields.Count);
            for (int i = 0; i < this._TypeInfo.Fields.Count; ++i)
            {
                result.Add(this.MakeSingleBuffer(numRecords, i));
            }

            return result;
        }

        /// <summary>
        /// Construct a specific byte buffer for a field of a given index in the <see cref="IList{T}"/>.
        /// </summary>
        /// <param name="numRecords">
        /// The number of records.
        /// </param>
        /// <param name="fieldIndex">
        /// The index of the field to construct the byte buffer for.
        /// </param>
        /// <returns>
        /// The byte buffer.
        /// </returns>
        private FieldBuffer MakeSingleBuffer(int numRecords, int fieldIndex)
        {
            // The buffer holds only this field, tightly packed: field size times record count,
            // starting at 0.
            return new FieldBuffer(new byte[this._TypeInfo.GetBytePackingSizeOfFields(fieldIndex, fieldIndex) * numRecords], 0);
        }

        /// <summary>
        /// Converts <see cref="FieldBuffer"/>s to a (memory) byte stream, which can be transferred from one device to another in that structure.
        /// </summary>
        /// <param name="buffers">
        /// The list of input buffers
        /// </param>
        /// <param name="numRecords">
        /// The number of records.
        /// </param>
        /// <param name="stream">
        /// The output stream.
        /// </param>
        /// <param name="streamOffset">
        /// The offset in the output stream, where to start the write.
        /// </param>
        /// <exception cref="IllegalArgumentException">
        /// Thrown if the input form list of buffers mismatch the number of <see cref="TypeInfo.Fields"/>.
        /// </exception>
        public void FieldBuffersToStream(IList<FieldBuffer> buffers, int numRecords, byte[] stream, int streamOffset)
        {
            // One buffer per field is required, in field order, since index i picks Offsets[i] and
            // Sizes[i].
            if (this._TypeInfo.Fields.Count != buffers.Count)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("buffers");
            }

            int streamSizeRecord = this._TypeInfo.GetBytePackingSize();

            // for each field
            for (int i = 0; i < buffers.Count; ++i)
            {
                int sizeRecord = this.Sizes[i];
                byte[] fieldBuffer = buffers[i].Buffer;
                int bufferOffset = buffers[i].Start;
                byte[] outBuffer = stream;
                // Field i sits at the same offset in every record; the stream cursor advances by a
                // whole record while the field cursor advances by the field size.
                int streamOffsetRecord = streamOffset + this.Offsets[i];

                // for each record
                for (int j = 0; j < numRecords; ++j)
                {
                    // Both arrays must be large enough for numRecords entries from their start
                    // offsets, or Array.Copy throws.
                    System.Array.Copy(fieldBuffer, bufferOffset, outBuffer, streamOffsetRecord, this.Sizes[i]);

                    // move to next record in each buffer
                    bufferOffset += sizeRecord;
                    streamOffsetRecord += streamSizeRecord;
                }
            }
        }

        /// <summary>
        /// Converts <see cref="FieldBuffer"/>s to a (memory) byte stream, which can be transferred from one device to another in that structure.
        /// The stream is allocated on the fly, with the correct size.
        /// </summary>
        /// <param name="buffers">
        /// The list of input buffers
        /// </param>
        /// <param name="numRecords">
        /// The number of records to convert
        /// </param>
        /// <returns>
        /// The buffer with the converted data
        /// </returns>
        /// <exception cref="IllegalArgumentException">
        /// Thrown if the input form list of buffers mismatch the number of <see cref="TypeInfo.Fields"/>.
        /// </exception>
        public byte[] FieldBuffersToStream(IList<FieldBuffer> buffers, int numRecords)
        {
            int streamSizeRecord = this._TypeInfo.GetBytePackingSize();
            // Sized for exactly numRecords packed records, written from offset 0.
            byte[] result = new byte[streamSizeRecord * numRecords];

            this.FieldBuffersToStream(buffers, numRecords, result, 0);

            return result;
        }

        /// <summary>
        /// Converts a (memory) byte stream into a list of byte buffers.
        /// </summary>
        /// <param name="stream">
        /// The byte stream
        /// </param>
        /// <param name="streamOffset">
        /// The offset in the byte stream
        /// </param>
        /// <param name="numRecords">
        /// The num records.
        /// </param>
        /// <returns>
        /// The <see cref="IList{T}"/>.
        /// </returns>
        public IList<FieldBuffer> StreamToFieldBuffers(byte[] stream, int streamOffset, int numRecords)
        {
            // create the output
            IList<FieldBuffer> result = this.MakeBuffers(numRecords);
            // The buffers come from MakeBuffers, so their sizes already match numRecords.
            this.StreamToFieldBuffers(stream, streamOffset, numRecords, result);

            return result;
        }

        /// <summary>
        /// Converts a (memory) byte stream into a list of byte buffers.
        /// </summary>
        /// <param name="stream">
        /// The byte stream
        /// </param>
        /// <param name="streamOffset">
        /// The offset in the byte stream
        /// </param>
        /// <param name="numRecords">
        /// The num records.
        /// </param>
        /// <param name="buffers">
        /// The list of buffers to be used as output, with the proper sizes
        /// </param>
        /// <exception cref="IllegalArgumentException">
        /// Thrown if the size of the number of elements in <paramref name="buffers"/> mismatch the <see cref="TypeInfo.Fields"/>.
        /// </exception>
        public void StreamToFieldBuffers(byte[] stream, int streamOffset, int numRecords, IList<FieldBuffer> buffers)
        {
            if (this._TypeInfo.Fields.Count != buffers.Count)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("buffers");
            }

            // for each field
            for (int i = 0; i < buffers.Count; ++i)
            {
                this.ExtractSingleFieldFromStream(stream, streamOffset, numRecords, i, buffers[i]);
            }
        }

        /// <summary>
        /// Construct a new <see cref="NVPrimitiveNamedValuesEx"/> (which also implements the <see cref="IPrimitiveNamedValuesDeserializable"/>), which contains the physical representation in the passed byte stream.
        /// <para>This is the dynamic 'version' of the above StreamToFieldBuffers. <see cref="NVPrimitiveNamedValuesEx"/> is much simpler to use (for the second best performance and an good memory footprint, but using the garbage collector). For higher performance the other methods are feasible (the underlying representation is the same).
        /// </para>
        /// </summary>
        /// <param name="stream">
        /// The stream.
        /// </param>
        /// <returns>
        /// The <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        public NVPrimitiveNamedValuesEx StreamToNamedValues(byte[] stream)
        {
            return this.StreamToNamedValues(stream, 0);
        }

        /// <summary>
        /// Construct a new <see cref="NVPrimitiveNamedValuesEx"/> (which also implements the <see cref="IPrimitiveNamedValuesDeserializable"/>), which contains the physical representation in the passed byte stream.
        /// <para>This is the dynamic 'version' of the above StreamToFieldBuffers. <see cref="NVPrimitiveNamedValuesEx"/> is much simpler to use (for the second best performance and an good memory footprint, but using the garbage collector). For higher performance the other methods are feasible (the underlying representation is the same).
        /// </para>
        /// </summary>
        /// <param name="stream">
        /// The byte stream.
        /// </param>
        /// <param name="streamOffset">
        /// The stream offset where to read it.
        /// </param>
        /// <returns>
        /// The <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        public NVPrimitiveNamedValuesEx StreamToNamedValues(byte[] stream, int streamOffset)
        {
            // The deserializer keeps its own read position; each Deserialize call advances it past
            // one record.
            PrimitiveNamedValuesDeserializer protocol = new PrimitiveNamedValuesDeserializer(stream, streamOffset);

            return this.InnerStreamToNamedValues(protocol);
        }

        /// <summary>
        /// Reads a byte stream in a NamedValue collection
        /// </summary>
        /// <param name="props">
        /// Deserializer with the source data
        /// </param>
        /// <returns>
        /// The <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        private NVPrimitiveNamedValuesEx InnerStreamToNamedValues(PrimitiveNamedValuesDeserializer props)
        {
            NVPrimitiveNamedValuesEx o = this.NewBlank();
            // Deserializes into a fresh clone of the blank template, so the returned value owns
            // its data.
            o.Deserialize(props);
            return o;
        }

        /// <summary>
        /// Construct a new <see cref="NVPrimitiveNamedValuesEx"/> (which also implements the <see cref="IPrimitiveNamedValuesDeserializable"/>), which contains the physical representation in the passed byte stream.
        /// <para>This is the dynamic 'version' of the above StreamToFieldBuffers. <see cref="NVPrimitiveNamedValuesEx"/> is much simpler to use (for the second best performance and an good memory footprint, but using the garbage collector). For higher performance the other methods are feasible (the underlying representation is the same).
        /// </para>
        /// </summary>
        /// <returns>
        /// The new instantiated list of <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        public IUniformValuesList<NVPrimitiveNamedValuesEx> NamedValuesList()
        {
            return new ListUniformValuesList<NVPrimitiveNamedValuesEx>(this._TypeInfo);
        }

        /// <summary>
        /// Construct a new <see cref="NVPrimitiveNamedValuesEx"/> list (which also implements the <see cref="IPrimitiveNamedValuesDeserializable"/>), which contains the physical representation in the passed byte stream.
        /// <para>This is the dynamic 'version' of the above StreamToFieldBuffers. <see cref="NVPrimitiveNamedValuesEx"/> is much simpler to use (for the second best performance and an good memory footprint, but using the garbage collector). For higher performance the other methods are feasible (the underlying representation is the same).
        /// </para>
        /// </summary>
        /// <param name="numRecords">
        /// The number of records to be added and filled with the default values (0).
        /// </param>
        /// <returns>
        /// The new instantiated list of <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        public IUniformValuesList<NVPrimitiveNamedValuesEx> DefaultNamedValuesList(int numRecords)
        {
            // Each entry is its own clone of the blank template.
            var col = new ListUniformValuesList<NVPrimitiveNamedValuesEx>(this._TypeInfo);
            for (int ctr = 0; ctr < numRecords; ++ctr)
            {
                col.Add(this.NewBlank());
            }

            return col;
        }

        /// <summary>
        /// Converts the mem byte stream into a list of <see cref="NVPrimitiveNamedValuesEx"/> instances.
        /// </summary>
        /// <param name="stream">
        /// The physical representation
        /// </param>
        /// <param name="streamOffset">
        /// The offset in the byte stream
        /// </param>
        /// <param name="numRecords">
        /// The number of records to convert
        /// </param>
        /// <returns>
        /// The newly instantiated list of <see cref="NVPrimitiveNamedValuesEx"/>.
        /// </returns>
        public IUniformValuesList<NVPrimitiveNamedValuesEx> StreamToNamedValuesList(byte[] stream, int streamOffset, int numRecords)
        {
            PrimitiveNamedValuesDeserializer protocol = new PrimitiveNamedValuesDeserializer(stream, streamOffset);
            IUniformValuesList<NVPrimitiveNamedValuesEx> ret = this.NamedValuesList();

            // for each record
            for (int i = 0; i < numRecords; ++i)
            {
                // The same deserializer is reused so successive records are read consecutively
                // from streamOffset.
                ret.Add(this.InnerStreamToNamedValues(protocol));
            }

            return ret;
        }

        /// <summary>
        /// Construct a new <see cref="NVPrimitiveNamedValuesEx"/> (which also implements the <see cref="IPrimitiveNamedValuesDeserializable"/>), which contains the physical representation to the passed.
        /// </summary>
        /// <param name="buffers">
        /// The buffers to be extracted from.
        /// </param>
        /// <param name="numRecords">
        /// The number of records in the input buffers.
        /// </param>
        /// <returns>
        /// The list with the extracted named values.
        /// </returns>
        public IUniformValuesList<NVPrimitiveNamedValuesEx> FieldBuffersToNamedValuesList(IList<FieldBuffer> buffers, int numRecords)
        {
            // Goes through an intermediate packed stream, so the data is copied twice; numRecords
            // must match the buffers' contents.
            byte[] byteBuffer = this.FieldBuffersToStream(buffers, numRecords);
            return this.StreamToNamedValuesList(byteBuffer, 0, numRecords);
        }

        /// <summary>
        /// Fills the list of <see cref="NVPrimitiveNamedValuesEx"/>s with the values given in <see cref="FieldBuffer"/>.
        /// </summary>
        /// <param name="blanks">
        /// The blanks to be filled with the values, the number of records in the <see cref="FieldBuffer"/> shall correlate and match
        /// with the number of elements in <paramref name="blanks"/>.
        /// </param>
        /// <param name="buffers">
        /// The input buffers.
        /// </param>
        /// <param name="numRecords">
        /// The number of records in <paramref name="blanks"/>
        /// </param>
        /// <exception cref="IllegalArgumentException">
        /// Thrown if the size of the number of elements in <paramref name="buffers"/> mismatch the <see cref="TypeInfo.Fields"/>.
        /// </exception>
        public void FillBlanksWithFieldBuffers(IUniformValuesList<NVPrimitiveNamedValuesEx> blanks, IList<FieldBuffer> buffers, int numRecords)
        {
            byte[] byteBuffer = this.FieldBuffersToStream(buffers, numRecords);
            // Read from offset 0 since the intermediate stream was packed from 0.
            this.FillBlanksWithStream(blanks, byteBuffer, 0, numRecords);
        }

        /// <summary>
        /// Fills the list of <see cref="NVPrimitiveNamedValuesEx"/>s with the values given in mem byte stream.
        /// </summary>
        /// <param name="blanks">
        /// The blanks to be filled with the values, the number of records in the <see cref="FieldBuffer"/> shall correlate and match
        /// with the number of elements in <paramref name="blanks"/>.
        /// </param>
        /// <param name="stream">
        /// The source stream (with the physical representation.
        /// </param>
        /// <param name="streamOffset">
        /// The offset in the source stream.
        /// </param>
        /// <param name="numRecords">
        /// The number of records in <paramref name="blanks"/>
        /// </param>
        public void FillBlanksWithStream(IUniformValuesList<NVPrimitiveNamedValuesEx> blanks, byte[] stream, int streamOffset, int numRecords)
        {
            // blanks must hold at least numRecords elements; entries are overwritten in place, in
            // order.
            PrimitiveNamedValuesDeserializer protocol = new PrimitiveNamedValuesDeserializer(stream, streamOffset);

            // for each record
            for (int i = 0; i < numRecords; ++i)
            {
                // Records are read one after another because the deserializer advances after each
                // one.
                blanks[i].Deserialize(protocol);
            }
        }

        #endregion

        #region Private Methods and Operators

        /// <summary>
        /// Converts a buffer into a list of single <see cref="FieldBuffer.Buffer"/>.
        /// </summary>
        /// <param name="buffer">
        /// The input buffer with the physical representation.
        /// </param>
        /// <param name="streamOffset">
        /// The offset in <paramref name="buffer"/> where the physical representation starts
        /// </param>
        /// <param name="numRecords">
        /// The number of records to convert
        /// </param>
        /// <param name="fieldIndex">
        /// The field index - the internal index for converting the data.
        /// </param>
        /// <param name="fieldBuffer">
        /// The buffer to be filled - with the proper size!
        /// </param>
        private void ExtractSingleFieldFromStream(byte[] buffer, int streamOffset, int numRecords, int fieldIndex, FieldBuffer fieldBuffer)
        {
            int streamSizeRecord = this._TypeInfo.GetBytePackingSize();
            // Reverse of FieldBuffersToStream: stride through the stream by record size, write the
            // field buffer contiguously.
            int streamOffsetRecord = streamOffset + this.Offsets[fieldIndex];
            byte[] fieldBufferBytes = fieldBuffer.Buffer;
            int fieldOffsetRecord = fieldBuffer.Start;
            int sizeRecord = this.Sizes[fieldIndex];

            // for each record
            for (int j = 0; j < numRecords; ++j)
            {
                // fieldBuffer must hold Sizes[fieldIndex] * numRecords bytes from its Start.
                System.Array.Copy(buffer, streamOffsetRecord, fieldBufferBytes, fieldOffsetRecord, this.Sizes[fieldIndex]);

                // move to next record in each buffer
                streamOffsetRecord += streamSizeRecord;
                fieldOffsetRecord += sizeRecord;
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// The <see cref="TypeInfo"/> defined in the constructor.
        /// </summary>
        private readonly TypeInfo _TypeInfo;

        /// <summary>
        /// The offset of fields in a streamed record, defined by a <see cref="IDictionary{TKey,TValue}"/> container, or sub class of this interface.
        /// The value type is of <see cref="TypeInfo.UnknownSize"/>, if there is a dynamic variable usage.
        /// </summary>
        private readonly int[] _Offsets;

        /// <summary>
        /// The size of fields in a streamed record, defined by the TypeInfo.
        /// The sizes are of <see cref="TypeInfo.UnknownSize"/>, if there is any dynamic variable.
        /// </summary>
        private readonly int[] _Sizes;

        /// <summary>
        /// The member-wise defaultly constructed object is kept internally, to prevent from construction effort (for each call of <see cref="PropertyStreamConverter.NewBlank"/>)-
        /// </summary>
        private NVPrimitiveNamedValuesEx _Blank; // use NewBlank() method to construct it

        #endregion
    }
}

/*
 * Reads records from, and writes records to, an IRemoteUniformMutator, with the outgoing type
 * converter for reads and the incoming type converter for writes. When the remote object is
 * in-process and implements IRemoteUniformMutatorLocal, reads, fills and raw writes go straight to
 * it. Otherwise records travel as packed bytes through GetNextRecordsAsBytes and WriteRecords,
 * converted by PropertyStreamConverter. Each public operation checks state first, marks the
 * iterator done when a batch comes back short, and calls Abort before rethrowing any failure
 * inside its try. The inner remote paths discard the mutation cookie if conversion fails after the
 * remote call. After deserialization, OnDeserialization must run SetLocal before the converters
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Core.Utilities
{
    [Serializable]
    [ValueTypeInterfaceTypeInfo(ClassPrefix = "com")]
    public class LocalUniformMutator : LocalMutatorIteratorBase, IVUniformMutator, ISerializable
    {
        /// <summary>
        /// SerializationInfo key for the incoming TypeInfo; the deserialization constructor and
        /// SerializeFields must use the same string.
        /// </summary>
        private const string _IncomingTypeNameString = "LocalUniformMutatorIncomingType";

        /// <summary>
        /// Set by both constructors; SetLocal builds the write-side converter from it.
        /// </summary>
        private readonly TypeInfo _IncomingTypeInfo;

        /// <summary>
        /// Non-null only for an in-process remote; every public read, fill and raw write picks the
        /// direct path by testing it.
        /// </summary>
        private IRemoteUniformMutatorLocal _Local;
        private PropertyStreamConverter _OutgoingType;
        private PropertyStreamConverter _IncomingType;

        #region Constructors

        public LocalUniformMutator(IRemoteUniformMutator mutator, TypeInfo incomingType, TypeInfo outgoingType)
            : base(outgoingType, mutator)
        {
            // Checked before SetLocal, which builds a converter from this value.
            if (incomingType == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("incomingType");
            }

            _IncomingTypeInfo = incomingType;
            // Runs after the base constructor has received outgoingType and mutator, and builds
            // both converters from them and from _IncomingTypeInfo.
            SetLocal();
        }

        public LocalUniformMutator(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Restores only the incoming type; converters and _Local stay unset until
            // OnDeserialization calls SetLocal.
            _IncomingTypeInfo = (TypeInfo)info.GetValue(_IncomingTypeNameString, typeof(TypeInfo));
        }

        #endregion

        #region Protected Members

        protected IRemoteUniformMutatorLocal LocalMutator
        {
            get { return _Local; }
        }

        #endregion Protected Members

        #region Private Static Members

        /// <summary>
        /// An array is returned as the same instance with no copy; any other list is copied element
        /// by element, so a 12-byte List&lt;byte&gt; gives a new 12-byte array.
        /// </summary>
        private static Byte[] ByteListToByteArray(IList<byte> byteList)
        {
            if (byteList is Array)
            {
                return (Byte[])byteList;
            }
            else
            {
                Byte[] result = new byte[byteList.Count];
                for (int i = 0; i < byteList.Count; ++i)
                {
                    result[i] = byteList[i];
                }
                return result;
            }
        }
        #endregion

        #region Private Methods

        private void SetLocal()
        {
            this._OutgoingType = new PropertyStreamConverter(IteratedType);
            this._IncomingType = new PropertyStreamConverter(_IncomingTypeInfo);
            // Cleared first, so a repeated call after deserialization never keeps an older link.
            _Local = null;
            // A remoting proxy is never used as the local mutator, so calls through a proxy always
            // take the byte-stream path.
            if (!System.Runtime.Remoting.RemotingServices.IsTransparentProxy(Remote))
            {
                _Local = Remote as IRemoteUniformMutatorLocal;
            }
        }

        /// <summary>
        /// Called from catch blocks: it swallows its own exceptions so the original one is
        /// rethrown, and does nothing when RemoteMutator is null.
        /// </summary>
        private void SafeDiscardCookie(IList<Byte> cookie)
        {
            try
            {
                if (null != RemoteMutator)
                {
                    RemoteMutator.DiscardCookie(cookie);
                }
            }
            catch (Exception)
            {
            }

        }   // SafeDiscardCookie(IList<Byte> cookie)

        #endregion Private Methods

        #region IUniformMutatorBase Members

        /// <summary>
        /// Blanks use the outgoing (read) type, matching what FillNext fills.
        /// </summary>
        public IUniformValuesList<NVPrimitiveNamedValuesEx> CreateBlanksToFill(System.Int32 capacity)
        {
            CheckClosed();

            return _OutgoingType.DefaultNamedValuesList(capacity);
        }

        /// <summary>
        /// Blanks use the incoming (written) type, for building records to pass to SetNext.
        /// </summary>
        public IUniformValuesList<NVPrimitiveNamedValuesEx> CreateBlanksToWrite(System.Int32 capacity)
        {
            CheckClosed();

            return _IncomingType.DefaultNamedValuesList(capacity);
        }

        #endregion

        #region IUniformReader Members

        /// <summary>
        /// CheckGetState sits outside the try, so a state failure is thrown without calling Abort.
        /// </summary>
        public NVCookieCount Read(byte[] buffer, int offset, int recordCount)
        {
            CheckGetState();

            try
            {
                NVCookieCount count = (null != LocalMutator) ?
                    LocalMutator.Read(buffer, offset, recordCount) : RemoteRead(buffer, offset, recordCount);
                // Only an empty batch ends iteration here; a partial batch does not, unlike
                // GetNext(int) and FillNext.
                if (count.Count == 0)
                {
                    SetStateDone();
                }
                return count;
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }

        private NVCookieCount RemoteRead(byte[] buffer, int offset, int recordCount)
        {
            NVCookieCount result;

            // The remote returns packed bytes plus a mutation cookie; from here on any failure
            // must discard that cookie.
            NVCookieSerializedBytes remoteRecords = RemoteMutator.GetNextRecordsAsBytes(recordCount);
            try
            {
                result = new NVCookieCount();
                // The count is derived by the converter from the byte length actually returned,
                // not from recordCount.
                result.Count = _OutgoingType.NumberOfRecordsInBytes(remoteRecords.Serialized.Count);
                result.MutationCookie = remoteRecords.MutationCookie;
                // Copies every returned byte to buffer from offset on, so the caller's buffer
                // needs Serialized.Count free bytes past offset.
                CopyBytesToDestination(remoteRecords.Serialized, 0, buffer, offset, remoteRecords.Serialized.Count);
            }
            catch (Exception)
            {
                SafeDiscardCookie(remoteRecords.MutationCookie);
                throw;
            }
            return result;

        }   // RemoteRead(byte[] buffer, int offset, int recordCount)

        private static void CopyBytesToDestination(IList<Byte> source, int sourceOffset,
            Byte[] buffer, int bufferOffset, int count)
        {
            // Arrays use one Buffer.BlockCopy; other lists are copied by index.
            if (source is Array)
            {
                Byte[] arraySource = (Byte[])source;
                Buffer.BlockCopy(arraySource, sourceOffset, buffer, bufferOffset, count);
            }
            else
            {
                for (int i = 0; i < count; ++i)
                {
                    buffer[bufferOffset + i] = source[sourceOffset + i];
                }
            }
        }   // CopyBytesToDestination(IList<Byte> source, int sourceOffset, Byte[] buffer, int bufferOffset, int count)

        public NVCookieCount Read(IList<FieldBuffer> buffers, int recordCount)
        {
            CheckGetState();

            try
            {
                NVCookieCount count = (null != LocalMutator) ?
                    LocalMutator.Read(buffers, recordCount) : RemoteRead(buffers, recordCount);
                if (count.Count == 0)
                {
                    SetStateDone();
                }
                return count;
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // Read(IList<FieldBuffer> buffers, int recordCount)

        private NVCookieCount RemoteRead(IList<FieldBuffer> buffers, int recordCount)
        {
            NVCookieCount result;
            NVCookieSerializedBytes remoteRecords = RemoteMutator.GetNextRecordsAsBytes(recordCount);
            try
            {
                int realCount = _OutgoingType.NumberOfRecordsInBytes(remoteRecords.Serialized.Count);
                // Unpacks realCount records from the byte stream into the caller's per-field
                // buffers.
                _OutgoingType.StreamToFieldBuffers(ByteListToByteArray(remoteRecords.Serialized), 0, realCount, buffers);
                result = new NVCookieCount();
                result.MutationCookie = remoteRecords.MutationCookie;
                result.Count = realCount;
            }
            catch (Exception)
            {
                SafeDiscardCookie(remoteRecords.MutationCookie);
                throw;
            }
            return result;


        }   // RemoteRead(IList<FieldBuffer> buffers, int recordCount)

        #endregion

        #region IUniformGetter Members

        public NVCookieValue GetNext()
        {
            CheckGetState();

            try
            {
                // This overload always uses the remote byte path, even when a local mutator
                // exists, and asks for exactly one record.
                NVCookieSerializedBytes record = RemoteMutator.GetNextRecordsAsBytes(1);

                if (record.Serialized.Count == 0)
                {
                    // An empty reply throws inside the try, so reading past the end also triggers
                    // Abort rather than SetStateDone.
                    throw SyroNo<IteratorOutOfRangeException>.ConstructFromResource(StringTable.IterationComplete);
                }
                else
                {
                    return InnerGetNextSingleton(record);
                }
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // GetNext()

        private NVCookieValue InnerGetNextSingleton(NVCookieSerializedBytes singleton)
        {
            try
            {
                // The cookie is discarded if unpacking the single record fails.
                return new NVCookieValue()
                {
                    Record = _OutgoingType.StreamToNamedValues(ByteListToByteArray(singleton.Serialized)),
                    MutationCookie = singleton.MutationCookie
                };
            }
            catch (Exception)
            {
                SafeDiscardCookie(singleton.MutationCookie);
                throw;
            }
        }   // InnerGetNextSingleton(NVCookieSerializedBytes singleton)

        public NVCookieValues GetNext(System.Int32 recordCount)
        {
            CheckGetState();

            try
            {
                NVCookieValues result = (null != LocalMutator) ?
                    InnerGetValuesLocal(recordCount) : InnerGetValuesRemote(recordCount);

                int realSize = result.Records.Count;
                // A short batch ends iteration: asking for 10 and getting 7 marks it done, while
                // getting exactly 10 leaves it active, so the next call may return 0.
                if (realSize < recordCount)
                {
                    SetStateDone();
                }
            
                return result;
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // GetNext(int recordCount)

        private NVCookieValues InnerGetValuesRemote(int recordCount)
        {
            NVCookieSerializedBytes remoteRecords = RemoteMutator.GetNextRecordsAsBytes(recordCount);
            try
            {
                int count = _OutgoingType.NumberOfRecordsInBytes(remoteRecords.Serialized.Count);
                return new NVCookieValues()
                {
                    MutationCookie = remoteRecords.MutationCookie,
                    Records = _OutgoingType.StreamToNamedValuesList(
                        ByteListToByteArray(remoteRecords.Serialized), 0, count)
                };
            }
            catch (Exception)
            {
                SafeDiscardCookie(remoteRecords.MutationCookie);
                throw;
            }

        }   // InnerGetValuesRemote(int recordCount)

        private NVCookieValues InnerGetValuesLocal(int recordCount)
        {
            // The local path fills pre-made blanks sized to the request, then trims the list to
            // the number actually filled.
            IUniformValuesList<NVPrimitiveNamedValuesEx> records = CreateBlanksToFill(recordCount);
            NVCookieCount validCount = LocalMutator.FillNext(records);

            try
            {
                if (validCount.Count < recordCount)
                {
                    // The trimmed list is built with the same member type as the blanks, so its
                    // records keep their type information.
                    TypeInfo listTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(IUniformValuesList<NVPrimitiveNamedValuesEx>));
                    listTypeInfo.Parameter = records.MemberType;
                    IUniformValuesList<NVPrimitiveNamedValuesEx> trimmedRecords =
                        (IUniformValuesList<NVPrimitiveNamedValuesEx>)ValueTypeCollectionBuilder.CreateCollection(
                            listTypeInfo, validCount.Count);
                    // With 10 blanks and 4 filled, the result holds the first 4 blank objects
                    // themselves, without copying them.
                    for (int i = 0; i < validCount.Count; ++i)
                    {
                        trimmedRecords.Add(records[i]);
                    }
                    records = trimmedRecords;
                }

                return new NVCookieValues()
                {
                    MutationCookie = validCount.MutationCookie,
                    Records = records
                };
            }
            catch (Exception)
            {
                SafeDiscardCookie(validCount.MutationCookie);
                throw;
            }
        }   // InnerGetValuesLocal(int recordCount)
        #endregion

        #region IMutableUniformIterator Members

        public NVCookieCount FillNext(IUniformValuesList<NVPrimitiveNamedValuesEx> toFill)
        {
            CheckGetState();
            try
            {
                // The number of blanks supplied is the number of records requested.
                int recordsToRead = toFill.Count;
                NVCookieCount count = (null != LocalMutator) ? LocalMutator.FillNext(toFill) :
                    InnerFillNextRemote(toFill, recordsToRead);
                if (count.Count < recordsToRead)
                {
                    SetStateDone();
                }
                return count;
            }
            catch (Exception)
            {
                Abort();
                throw;
            }

        }   // FillNext(IUniformValuesList<NVPrimitiveNamedValuesEx> toFill)

        private NVCookieCount InnerFillNextRemote(IUniformValuesList<NVPrimitiveNamedValuesEx> toFill, 
            int recordsToRead)
        {
            NVCookieSerializedBytes remoteRecords = RemoteMutator.GetNextRecordsAsBytes(recordsToRead);
            try
            {
                int realSize = _OutgoingType.NumberOfRecordsInBytes(remoteRecords.Serialized.Count);
                // Fills only the first realSize blanks; any others are left as they were.
                _OutgoingType.FillBlanksWithStream(toFill, ByteListToByteArray(remoteRecords.Serialized), 0, realSize);
                return new NVCookieCount()
                {
                    MutationCookie = remoteRecords.MutationCookie,
                    Count = realSize
                };
            }
            catch (Exception)
            {
                SafeDiscardCookie(remoteRecords.MutationCookie);
                throw;
            }
        }   // InnerFillNextRemote(IUniformValuesList<NVPrimitiveNamedValuesEx> toFill,
            //    int recordsToRead)
        #endregion

        #region IUniformMutator Members

        public TypeInfo WrittenType
        {
            get
            {
                // Write-side members use the mutable-state check instead of the read-state check.
                CheckMutableState();
                return _IncomingType.Type;
            }
        }

        public void Write(byte[] buffer, int offset, NVCookieCount recordCount)
        {
            CheckMutableState();
            try
            {
                InnerWrite(buffer, offset, recordCount);
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // Write(byte[] buffer, int offset, NVCookieCount recordCount)
        
        private void InnerWrite(byte[] buffer, int offset, NVCookieCount recordCount)
        {
            if (LocalMutator != null)
            {
                LocalMutator.Write(buffer, offset, recordCount);
            }
            else
            {
                // At offset 0 the caller's buffer is passed as is; otherwise exactly Count times
                // the packed record size is copied out first.
                if (0 == offset)
                {
                    RemoteMutator.WriteRecords(buffer, recordCount);
                }
                else
                {
                    byte[] localBuffer;
                    try
                    {   // fill the local buffer
                        // For example, 3 records of 8 packed bytes at offset 16 copy bytes 16
                        // through 39 into a new 24-byte buffer.
                        int bufferSize = recordCount.Count *
                            _IncomingType.Type.GetBytePackingSize();
                        localBuffer = new byte[bufferSize];
                        Array.Copy(buffer, offset, localBuffer, 0, bufferSize);
                    }
                    catch (Exception)
                    {
                        SafeDiscardCookie(recordCount.MutationCookie);
                        throw;
                    }
                    // Outside the inner try, so a failing remote write does not discard the cookie
                    // here; the outer Write still aborts.
                    RemoteMutator.WriteRecords(localBuffer, recordCount);
                }
            }
        }   // InnerWrite(byte[] buffer, int offset, NVCookieCount recordCount)

        public void Write(IList<FieldBuffer> buffers, NVCookieCount recordCount)
        {
            CheckMutableState();
            try
            {
                InnerWrite(buffers, recordCount);
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // Write(IList<FieldBuffer> buffers, NVCookieCount recordCount)

        private void InnerWrite(IList<FieldBuffer> buffers, NVCookieCount recordCount)
        {
            if (LocalMutator != null)
            {
                LocalMutator.Write(buffers, recordCount);
            }
            else
            {
                byte[] nextRecords;
                try
                {
                    // Packs Count records from the field buffers into one stream; if packing
                    // fails, the cookie is discarded before rethrow.
                    nextRecords = _IncomingType.FieldBuffersToStream(buffers, recordCount.Count);
                }
                catch (Exception)
                {
                    SafeDiscardCookie(recordCount.MutationCookie);
                    throw;
                }
                RemoteMutator.WriteRecords(nextRecords, recordCount);
            }

        }   // InnerWrite(IList<FieldBuffer> buffers, NVCookieCount recordCount)

        public void SetNext(NVCookieValue toSet)
        {
            CheckMutableState();
            try
            {
                // Both SetNext overloads always serialize and send through the remote path, with
                // no local shortcut.
                InnerSetNext(toSet);
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // SetNext(NVCookieValue toSet)

        private void InnerSetNext(NVCookieValue toSet)
        {
            try
            {
                // The buffer holds exactly one packed record, and the serializer writes the
                // record's fields into it.
                Byte[] singleton = new Byte[_IncomingType.Type.GetBytePackingSize()];
                PrimitiveNamedValuesSerializer serializer = new PrimitiveNamedValuesSerializer(singleton);
                toSet.Record.Serialize(serializer);
                NVCookieCount count = new NVCookieCount();
                count.MutationCookie = toSet.MutationCookie;
                count.Count = 1;
                // Inside the try, unlike InnerWrite, so a failing remote write also discards the
                // cookie.
                RemoteMutator.WriteRecords(singleton, count);
            }
            catch (Exception)
            {
                SafeDiscardCookie(toSet.MutationCookie);
                throw;
            }
        }   // InnerSetNext(NVCookieValue toSet)

        public void SetNext(NVCookieValues toSet)
        {
            CheckMutableState();
            try
            {
                InnerSetNext(toSet);
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // SetNext(NVCookieValues toSet)

        private void InnerSetNext(NVCookieValues toSet)
        {
            try
            {
                int count = toSet.Records.Count;
                // One buffer holds all records back to back: 5 records of 12 packed bytes give 60
                // bytes. An empty list sends a zero-length buffer with Count 0.
                Byte[] filler = new Byte[_IncomingType.Type.GetBytePackingSize() * count];
                PrimitiveNamedValuesSerializer writer = new PrimitiveNamedValuesSerializer(filler);
                for(int i = 0; i < count; ++i)
                {
                    toSet.Records[i].Serialize(writer);
                }
                NVCookieCount recordCount = new NVCookieCount();
                recordCount.MutationCookie = toSet.MutationCookie;
                recordCount.Count = count;
                RemoteMutator.WriteRecords(filler, recordCount);
            }
            catch (Exception)
            {
                SafeDiscardCookie(toSet.MutationCookie);
                throw;
            }
        }   // InnerSetNext(NVCookieValues toSet)

        public void DiscardCookie(IList<byte> cookie)
        {
            CheckMutableState();
            try
            {
                // Not wrapped in SafeDiscardCookie, so a failure here propagates and aborts the
                // mutator.
                RemoteMutator.DiscardCookie(cookie);
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // DiscardCookie(IList<byte> cookie)

        public void Flush()
        {
            CheckMutableState();
            try
            {
                // Sends any pending writes on the remote side through the remote mutator; a
                // failure aborts.
                RemoteMutator.Flush();
            }
            catch (Exception)
            {
                Abort();
                throw;
            }
        }   // Flush()

        #endregion

        #region ISerializable Members

        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            // Stored under the same key the deserialization constructor reads back; the converters
            // themselves are not written.
            info.AddValue(_IncomingTypeNameString, _IncomingType.Type);
        }

        #endregion

        #region IDeserializationCallback Members

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            // Runs after the base finishes restoring Remote and the outgoing type, because
            // SetLocal reads them to rebuild both converters and the direct link.
            SetLocal();
        }

        #endregion Members

        #region IDisposable Members

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Drops the direct link after base disposal so no later call goes straight to the
            // in-process mutator.
            _Local = null;
        }

        #endregion IDisposable Members
    }
}

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using SelviZa.Exceptions;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.ApiFramework.Properties.MutableTypes;

using SelviZa.Geometry;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PrivateConverters;

namespace SelviZa.PointCloudEngine.Codecs.Sample
{
	/// <summary>
	/// Read-only 3D property container backed by a file of location and intensity records.
	/// </summary>
	internal class Properties3D : MarshalByRefObject, IRProperties3D
	{
		private Identifier _Location;
		private string _FileName;
		private bool _IsDisposed;
		private NVElementaryNamedValuesEx _IntrinsicMetadata;

		#region Inner Structures

		/// <summary>
		/// Inner class
		/// Struct is used when reading size.
		/// </summary>
		private struct ReadSize
		{
			private int _NumberOfRecords;
			private int _NumberOfBytes;

			/// <summary>
			/// Number of records
			/// </summary>
			public int NumberOfRecords
			{
				get { return _NumberOfRecords; }
			}
			/// <summary>
			/// Number of bytes
			/// </summary>
			public int NumberOfBytes
			{
				get { return _NumberOfBytes; }
			}

			public ReadSize(int numberOfRecords, int numberOfBytes)
			{
				_NumberOfRecords = numberOfRecords;
				_NumberOfBytes = numberOfBytes;
			}
		}// end of ReadSize

		/// <summary>
		/// Inner class
		/// Implements IRemoteUniformIterator 
		/// </summary>
		private abstract class InnerIterator : IRemoteUniformIterator
		{
			#region Data Fields
			private Properties3D _Parent;
			private PrimitiveNamedValuesDeserializer _Deserializer;
			private bool _IsClosed;
			#endregion

			#region Protected Methods
			/// <summary>
			/// Fills the given blanks with the next records.
			/// </summary>
			/// <param name="blanksToFill">Blanks to fill</param>
			/// <param name="count">Number of records</param>
			protected abstract void FillNext(IUniformValuesListBase blanksToFill, int count);
			/// <summary>
			/// Reads the next bytes.
			/// </summary>
			/// <param name="size">Size to read</param>
			/// <returns>Byte array</returns>
			protected abstract byte[] GetNextBytes(ReadSize size);
			/// <summary>
			/// Gets one instance.
			/// </summary>
			/// <returns>Instance of object</returns>
			protected abstract object GetOne();
			/// <summary>
			/// Gets instances.
			/// </summary>
			/// <param name="numberOfRecords">Number of records</param>
			/// <returns>Collection of instances</returns>
			protected abstract IEnumerable GetMulti(int numberOfRecords);
			#endregion

			#region Public Properties
			/// <summary>
			/// Length of data.
			/// </summary>
			private long Length
			{
				get { return Deserializer.BaseStream.Length; }
			}
			/// <summary>
			/// Position of data.
			/// </summary>
			protected long Position
			{
				get { return Deserializer.BaseStream.Position; }
				set { Deserializer.BaseStream.Position = value; }
			}
			/// <summary>
			/// De-serializer
			/// </summary>
			protected PrimitiveNamedValuesDeserializer Deserializer
			{
				get { return _Deserializer; }
			}
			#endregion

			#region Private Methods
			/// <summary>
			/// Checks the status.
			/// </summary>
			private void CheckStatus()
			{
				// Closing the iterator is checked first and needs no lock, since only this
				// iterator sets the flag.
				if (_IsClosed) throw new ObjectDisposedException("Iterator for " + _Parent._Location);
				// The parent's disposed flag is read under the parent's lock, the same lock
				// Dispose takes, so a Dispose on another thread is seen here.
				lock (_Parent._Lock) _Parent.CheckDisposed();
			}
			private ReadSize GetReadSize(int count)
			{
				// A record is a packed location followed by a packed intensity, so bytes = count *
				// BytePackingSize. Example: with a 24-byte location and an 8-byte intensity, 10
				// records request 320 bytes.
				int numberOfBytes = count * Constants.BytePackingSize;
				// When fewer bytes remain than requested, the request is cut to the whole records
				// left. Example: 100 bytes left with a 32-byte record gives 3 records and 100
				// bytes, so NumberOfBytes can include a trailing partial record while
				// NumberOfRecords never does.
				if (Length < Position + numberOfBytes) // at end of data?
				{
					// The cast is safe because the remaining length is smaller than the int byte
					// count computed above.
					numberOfBytes = (int)(Length - Position);
					count = numberOfBytes / Constants.BytePackingSize;
				}
				return new ReadSize(count, numberOfBytes);
			}
			/// <summary>
			/// Every bulk read goes through here so that a closed iterator or a disposed parent
			/// throws before any bytes are consumed.
			/// </summary>
			private ReadSize ReadPreamble(int count) // does the error check and the size calculation.
			{
				CheckStatus();
				return GetReadSize(count);
			}
			#endregion

			#region Public Methods
			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="parent">Parent object</param>
			protected InnerIterator(Properties3D parent)
			{
				_Parent = parent;
				// Each iterator opens its own read-only stream with FileShare.Read, so several
				// iterators on the same file keep independent positions. The stream is released
				// only by Close, not by disposing the parent.
				_Deserializer = new PrimitiveNamedValuesDeserializer(
					new FileStream(_Parent._FileName, FileMode.Open, FileAccess.Read, FileShare.Read));
			}

			#region IRemoteUniformIterator Members

			/// <summary>
			/// Fills next buffer.
			/// </summary>
			/// <param name="blanksToFill">Buffer</param>
			/// <returns>Size of buffer</returns>
			public int FillNext(IUniformValuesListBase blanksToFill)
			{
				// The blank buffer's size is only an upper bound; the returned count is how many
				// blanks were actually filled, and it is zero at end of data.
				int records = ReadPreamble(blanksToFill.Count).NumberOfRecords;
				FillNext(blanksToFill, records);
				return records;
			}

			/// <summary>
			/// Gets next bytes.
			/// </summary>
			/// <param name="count">Count of records</param>
			/// <returns>Byte array</returns>
			public byte[] GetNextBytes(int count)
			{
				return GetNextBytes(ReadPreamble(count));
			}

			/// <summary>
			/// Gets the next instances.
			/// </summary>
			/// <param name="count">Count</param>
			/// <returns>IEnumerable</returns>
			public IEnumerable GetMultiNext(int count)
			{
				return GetMulti(ReadPreamble(count).NumberOfRecords);
			}

			/// <summary>
			/// Gets next instance.
			/// </summary>
			/// <returns>Instance object</returns>
			public object GetNext()
			{
				// Single reads check for remaining data and throw instead of being cut short,
				// unlike the bulk reads, which shrink the request at end of data.
				if (!HasNext) throw new IteratorOutOfRangeException(
								   "Iterator for \"" + _Parent.Location + "\" has gone past the end of the available data.");
				return GetOne();
			}
			#endregion

			#region IRemoteIterator Members
			/// <summary>
			/// Checks if there is a next instance.
			/// </summary>
			public bool HasNext
			{
				get
				{
					CheckStatus();
					// True as long as any byte remains, even one that does not complete a whole
					// record.
					return Position < Length;
				}
			}

			/// <summary>
			/// Closes this iterator.
			/// </summary>
			public void Close()
			{
				// The flag is set before the stream is closed, so later calls report
				// ObjectDisposedException and do not reach the closed stream.
				_IsClosed = true;
				Deserializer.Close();
			}
			#endregion
			#endregion
		}// end of InnerIterator

		/// <summary>
		/// Inner class
		/// Opens the iterator for all properties.
		/// </summary>
		private class AllPropertiesIterator : InnerIterator
		{
			public AllPropertiesIterator(Properties3D parent)
				: base(parent)
			{
			}
			protected override void FillNext(IUniformValuesListBase blanksToFill, int count)
			{
				// The caller must pass a list of NVPrimitiveNamedValuesEx holding at least count
				// blanks; any other list type causes an InvalidCastException.
				IUniformValuesList<NVPrimitiveNamedValuesEx> blanks = (IUniformValuesList<NVPrimitiveNamedValuesEx>)blanksToFill;
				for (int i = 0; i < count; i++)
				{
					((NVPrimitiveNamedValues)blanks[i]).Deserialize(Deserializer);
				}
			}
			protected override byte[] GetNextBytes(ReadSize size)
			{
				byte[] ret = new byte[size.NumberOfBytes];
				int targetIndex = 0, countRemaining = size.NumberOfBytes, countRead;
				// Stream.Read may return fewer bytes than requested, so reading repeats until the
				// buffer is full. A read that returns 0 before the buffer is full would make this
				// loop spin forever.
				while (countRemaining > 0)
				{
					countRead = Deserializer.Read(ret, targetIndex, countRemaining);
					countRemaining -= countRead;
					targetIndex += countRead;
				}
				return ret;
			}
			protected override IEnumerable GetMulti(int numberOfRecords)
			{
				TypeInfo info = TypeInfoFactory.GetTypeInfo(typeof(IUniformValuesList<NVPrimitiveNamedValuesEx>));
				// The collection needs the record type as a parameter so that its elements carry
				// both fields.
				info.Parameter = Constants.PropertyType;
				IUniformValuesList<NVPrimitiveNamedValuesEx> ret = (IUniformValuesList<NVPrimitiveNamedValuesEx>)ValueTypeCollectionBuilder.CreateCollection(info, numberOfRecords);
				for (int i = 0; i < numberOfRecords; i++) ret.Add((NVPrimitiveNamedValuesEx)GetOne());
				return ret;
			}
			protected override object GetOne()
			{
				// Each record deserializes into a fresh clone of the shared template, so returned
				// objects never alias the template or each other.
				NVPrimitiveNamedValues ret = (NVPrimitiveNamedValues)Constants.Template.Clone();
				ret.Deserialize(Deserializer);
				return ret;
			}
		}// end of AllPropertiesIterator

		/// <summary>
		/// Inner class
		/// Opens the iterator for 3D location.
		/// </summary>
		private class Location3DIterator : InnerIterator
		{
			public Location3DIterator(Properties3D parent)
				: base(parent)
			{
			}
			protected override void FillNext(IUniformValuesListBase blanksToFill, int count)
			{
				// Each blank receives only the location part of a record.
				IUniformValuesList<NVDouble3D> blanks = (IUniformValuesList<NVDouble3D>)blanksToFill;
				for (int i = 0; i < count; i++)
				{
					((NVPrimitiveNamedValues)blanks[i]).Deserialize(Deserializer);
					// Skips the intensity so that the stream stays aligned on the next record
					// boundary.
					Position += Constants.IntensitySize;
				}
			}
			protected override byte[] GetNextBytes(ReadSize size)
			{
				// The output holds only locations. Example: 10 records of a 24-byte location and
				// an 8-byte intensity give 240 bytes out of 320 on disk. When the read is cut
				// short at end of data, only whole records are copied.
				byte[] ret = new byte[size.NumberOfRecords * Constants.Location3DSize];
				int targetIndex = 0, countRead;
				for (int i = 0; i < size.NumberOfRecords; i++)
				{
					int countRemaining = Constants.Location3DSize;
					while (countRemaining > 0)
					{
						countRead = Deserializer.Read(ret, targetIndex, countRemaining);
						countRemaining -= countRead;
						targetIndex += countRead;
					}
					// Seeking past the intensity keeps the next location read aligned with the
					// next record.
					Position += Constants.IntensitySize;
				}
				return ret;
			}
			protected override IEnumerable GetMulti(int numberOfRecords)
			{
				TypeInfo info = TypeInfoFactory.GetTypeInfo(typeof(IUniformValuesList<NVDouble3D>));
				IUniformValuesList<NVDouble3D> ret = (IUniformValuesList<NVDouble3D>)ValueTypeCollectionBuilder.CreateCollection(info, numberOfRecords);
				for (int i = 0; i < numberOfRecords; i++) ret.Add((NVDouble3D)GetOne());
				return ret;
			}
			protected override object GetOne()
			{
				// Field 0 of the template is the location, because Constants adds
				// Location3DProperty before IntensityProperty.
				NVDouble3D ret = (NVDouble3D)((NVDouble3D)Constants.Template.GetValueByIndex(0)).Clone();
				((NVPrimitiveNamedValues)ret).Deserialize(Deserializer);
				// The intensity is consumed here by seeking, so every GetOne call advances the
				// stream by exactly one full record.
				Position += Constants.IntensitySize;
				return ret;
			}
		}// end of Location3DIterator
		#endregion

		#region Private Methods
		/// <summary>
		/// Guards _IsDisposed and _IntrinsicMetadata and is taken by the iterators through CheckStatus.
		/// </summary>
		private object _Lock = new object();

		/// <summary>
		/// Check if object is disposed
		/// </summary>
		protected void CheckDisposed()
		{
			if (_IsDisposed) throw new ObjectDisposedException(_Location.ToString());
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Constructs an instance of Properties3D.
		/// </summary>
		/// <param name="location">Location of the properties.</param>
		/// <param name="fileName">Name of the file holding the records.</param>
		public Properties3D(Identifier location, string fileName)
		{
			_Location = location;
			_FileName = fileName;
		}


		#region IRProperties3D Members
		/// <summary>
		/// Gets location 3D iterator.
		/// </summary>
		/// <returns>Iterator of 3D location</returns>
		public IVUniformIterator<NVDouble3D> GetLocation3DIterator()
		{
			lock (_Lock)
			{
				CheckDisposed();
				// Fields[0] is the location field, which matches the order in which Constants adds
				// the fields.
				return new LocalUniformIterator<NVDouble3D>(Constants.PropertyType.Fields[0].Type, new Location3DIterator(this));
			}
		}
		#endregion

		#region IRProperties Members
		/// <summary>
		/// Master location
		/// </summary>
		public Identifier MasterLocation
		{
			get { return Location; }
		}

		/// <summary>
		/// Gets all properties
		/// </summary>
		/// <returns>Iterator of all properties</returns>
		public IVUniformIterator<NVPrimitiveNamedValuesEx> GetProperties()
		{
			lock (_Lock)
			{
				CheckDisposed();
				return new LocalUniformIterator<NVPrimitiveNamedValuesEx>(Constants.PropertyType, new AllPropertiesIterator(this));
			}
		}

		/// <summary>
		/// Property type
		/// </summary>
		public TypeInfo PropertyType
		{
			get
			{
				lock (_Lock)
				{
					CheckDisposed();
					// A clone is returned so that callers cannot change the shared static type.
					return (TypeInfo)Constants.PropertyType.Clone();
				}
			}
		}
		#endregion

		#region IRReleasable Members
		/// <summary>
		/// Clone is an implementation of cloneable object
		/// </summary>
		/// <returns>an instance of IRReleasable</returns>
		public object Clone()
		{
			lock (_Lock)
			{
				CheckDisposed();
				// The clone shares the file name and location, but it gets a separate disposed
				// state.
				return MemberwiseClone(false);
			}
		}
		#endregion

		#region IRDisposable Members
		/// <summary>
		/// Marks this object as disposed.
		/// Dispose is an implementation of IRDisposable
		///</summary>
		public void Dispose()
		{
			lock (_Lock)
			{
				// Only sets a flag; iterators that are already open keep their file streams until
				// they are closed, and they fail on their next status check.
				_IsDisposed = true;
			}
		}
		#endregion

		#region IRDataContainer Members
		/// <summary>
		/// CreateUserMetadataField named Field is an implementation of the IRDataContainer.
		/// </summary>
		/// <param name="field">Field name</param>
		/// <param name="fieldType">Field type</param>
		/// <param name="fieldValue">Field value</param>
		public void CreateUserMetadataField(Identifier field, TypeInfo fieldType, object fieldValue)
		{
			lock (_Lock)
			{
				CheckDisposed();
				throw new OperationNotDefinedException("This object does not support user metadata");
			}
		}

		/// <summary>
		/// GerUser metadafa data field method
		/// </summary>
		/// <param name="field">Field name</param>
		/// <returns>Field value</returns>
		public object GetUserMetadataField(Identifier field)
		{
			lock (_Lock)
			{
				CheckDisposed();
				throw new NoSuchIdentifierException("This object does not support user metadata");
			}
		}

		/// <summary>
		/// HasMuttable User Metadata
		/// </summary>
		public bool HasMutableUserMetadata
		{
			get
			{
				lock (_Lock)
				{
					CheckDisposed();
					return false;
				}
			}
		}

		/// <summary>
		/// Intrinsic Metadata is an implementation of the IRDataContainer.
		/// </summary>
		public NVElementaryNamedValues IntrinsicMetadata
		{
			get
			{
				lock (_Lock)
				{
					CheckDisposed();
					if (_IntrinsicMetadata == null)
					{
						// The implementation type is what the policies choose query, extension and
						// group factories by. The file has no header, so the record count and the
						// bounding box come from one pass over its locations, the first time they
						// are asked for.
						long count = 0;
						Box3D box = new Box3D();
						InnerIterator locations = new Location3DIterator(this);
						try
						{
							for (; locations.HasNext; count++) box.Add(((NVDouble3D)locations.GetNext()).NVDouble3DToPoint3D());
						}
						finally
						{
							locations.Close();
						}
						_IntrinsicMetadata = new NVElementaryNamedValuesEx();
						_IntrinsicMetadata.AddField(WellKnownFields.ImplementationTypeMetadata, Service.Implementation);
						_IntrinsicMetadata.AddField((Identifier)"Standard.Metadata.RecordCount", count);
						// An empty file has no bounding box.
						if (!box.IsEmpty) _IntrinsicMetadata.AddField(WellKnownFields.BoundingBoxMetadata, ConversionUtilities.Box3DToNVBox3D(box));
					}
					// A clone is returned so that callers cannot change the cached metadata.
					return (NVElementaryNamedValues)_IntrinsicMetadata.Clone();
				}
			}
		}

		/// <summary>
		/// Set the UserMetadataField when it passed in the field and value.
		/// </summary>
		/// <param name="field">Field name</param>
		/// <param name="fieldValue">Field value</param>
		public void SetUserMetadataField(Identifier field, object fieldValue)
		{
			lock (_Lock)
			{
				CheckDisposed();
				throw new OperationNotDefinedException("This object does not support user metadata");
			}
		}

		/// <summary>
		/// Return the user metadata
		/// </summary>
		public NVElementaryNamedValues UserMetadata
		{
			get
			{
				lock (_Lock)
				{
					CheckDisposed();
					return new NVElementaryNamedValues();
				}
			}
		}
		#endregion

		#region IRLocated Members
		/// <summary>
		/// Get the location.
		/// </summary>
		/// <value>Identifying object</value>
		public Identifier Location
		{
			get
			{
				lock (_Lock)
				{
					CheckDisposed();
					return _Location;
				}
			}
		}
		#endregion

		#region IRRemotableInterface member
		/// <summary>
		/// TransactionSupportType
		/// </summary>
		public TransactionSupportType TransactionSupportType
		{
			get
			{
				lock (_Lock)
				{
					CheckDisposed();
					return TransactionSupportType.SingleTransaction;
				}
			}
		}
		#endregion

		#region IRMetadataContainer Members

		/// <summary>
		/// ComputableIntrinsicMetadataFields
		/// </summary>
		public ICollection<FieldDescription> ComputableIntrinsicMetadataFields
		{
			// This accessor and the metadata members after it do not take the lock and do not
			// check for disposal.
			get { return (new FieldDescription[] { }); }
		}

		/// <summary>
		/// CreateUserMetadataField. Throws an exception because user metadata is not supported by this class.
		/// </summary>
		/// <param name="fieldDescription">Description.</param>
		/// <param name="fieldValue">The value added (ignored).</param>
		public void CreateUserMetadataField(FieldDescription fieldDescription, object fieldValue)
		{
			throw new NotSupportedException("This object does not support user metadata");
		}

		/// <summary>
		/// DeleteUserMetadataField. Throws an exception because user metadata is not supported by this class.
		/// </summary>
		/// <param name="fieldName">The field to delete (ignored).</param>
		public void DeleteUserMetadataField(Identifier fieldName)
		{
			throw new NotSupportedException("This object does not support user metadata");
		}

		/// <summary>
		/// ComputeIntrinsicMetadata. Throw an exception because no intrinsic metadata can be computed by this class.
		/// </summary>
		/// <param name="field">Description.</param>
		/// <returns>Nothing.</returns>
		public IVProgressMonitor ComputeIntrinsicMetadata(FieldDescription field)
		{
			throw new System.ArgumentException("field");
		}
		#endregion
		#endregion
	}// end of Properties3D

	/// <summary>
	/// Well known fields, sizes and types used by this codec.
	/// </summary>
	internal static class Constants
	{
		#region Static
		private static readonly TypeInfo _PropertyType;
		private static readonly NVPrimitiveNamedValuesEx _Template;

		private static readonly int _Location3DSize;
		private static readonly int _IntensitySize;
		private static readonly int _BytePackingSize;

		private static readonly NVStoredType _StoredType;

		static Constants()
		{
			// Sizes come from the field types' packed sizes, so the record layout on disk must
			// match these two fields in this order.
			_Location3DSize = WellKnownFields.Location3DProperty.Type.GetBytePackingSize();
			_IntensitySize = WellKnownFields.IntensityProperty.Type.GetBytePackingSize();
			_BytePackingSize = WellKnownFields.Location3DProperty.Type.GetBytePackingSize()
									+ WellKnownFields.IntensityProperty.Type.GetBytePackingSize();

			_PropertyType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
			// The fields are added in this order, location and then intensity, which defines both
			// the field indices and the order in which they are serialized.
			PropertyType.AddField(WellKnownFields.Location3DProperty);
			PropertyType.AddField(WellKnownFields.IntensityProperty);
			// Built after both fields are added, so the template holds both fields.
			_Template = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(PropertyType);
			_StoredType = new NVStoredType();
			StoredType.RequiredFields = (IList<FieldDescription>)ValueTypeCollectionBuilder.
				CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
			StoredType.RequiredFields.Add(WellKnownFields.Location3DProperty);
			StoredType.RequiredFields.Add(WellKnownFields.IntensityProperty);
			StoredType.KnownOptionalFields = (ICollection<FieldDescription>)(IList<FieldDescription>)
				ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
		}
		#endregion

		#region Public Properties
		/// <summary>
		///  TypeInfo for properties
		/// </summary>
		public static TypeInfo PropertyType
		{
			get
			{
				return _PropertyType;
			}
		}

		/// <summary>
		/// Template
		/// </summary>
		public static NVPrimitiveNamedValuesEx Template
		{
			get
			{
				return _Template;
			}
		}

		/// <summary>
		/// Size of 3D locations.
		/// </summary>
		public static int Location3DSize
		{
			get { return _Location3DSize; }
		}

		/// <summary>
		/// Size of intensity
		/// </summary>
		public static int IntensitySize
		{
			get { return _IntensitySize; }
		}

		/// <summary>
		/// Size of byte packinng
		/// </summary>
		public static int BytePackingSize
		{
			get { return _BytePackingSize; }
		}

		/// <summary>
		/// Gets the store type.
		/// </summary>
		public static NVStoredType StoredType
		{
			get { return _StoredType; }
		}
		#endregion
	}// end of Constants
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.Codecs.Sample
{
   /// <summary>
   /// Implements the <see cref="IRPropertyWriter"/> interface to write a set of point cloud
   /// points to a data file.
   /// </summary>
   internal class Writer : MarshalByRefObject, IRPropertyWriter
   {
      /// <summary>
      /// The states that a <see cref="Writer"/> passes through.
      /// </summary>
      private enum WriterState
      {
         /// <summary>
         /// The <see cref="Writer"/> has not yet begun executing.
         /// </summary>
         NotStarted,
         /// <summary>
         /// The <see cref="Writer"/> has begun executing.
         /// </summary>
         Writing,
         /// <summary>
         /// The <see cref="Writer"/> has been canceled.
         /// </summary>
         Canceled,
         /// <summary>
         /// The <see cref="Writer"/> has finished executing.
         /// </summary>
         Done,
         /// <summary>
         /// The <see cref="Writer"/> has been disposed.
         /// </summary>
         Disposed,
         /// <summary>
         /// The <see cref="Writer"/> failed to write the data.
         /// The output file has been deleted.
         /// </summary>
         Failed,
         /// <summary>
         /// The <see cref="Writer"/> has begun executing.
         /// </summary>
         SyncWriting
      }

      /// <summary>
      /// The current state of the writer.
      /// </summary>
      private WriterState _State = WriterState.NotStarted;

      /// <summary>
      /// The <see cref="System.IO.BinaryWriter"/> attached to the output file.
      /// </summary>
      private PrimitiveNamedValuesSerializer _Serializer;

      /// <summary>
      /// The location of the tile.
      /// </summary>
      private Identifier _Location;

      /// <summary>
      /// The name of the data file.
      /// </summary>
      private string _FileName;

      /// <summary>
      /// The <see cref="TypeInfo"/> of the source objects.
      /// </summary>
      private TypeInfo _SourceType;

      /// <summary>
      /// The byte packing size of the source objects.
      /// </summary>
      private int _SourceSize;

      /// <summary>
      /// Index of the Location3D input field, or -1 if there is none.
      /// </summary>
      private int _LocationInputIndex = -1;
      /// <summary>
      /// Offset of the Location3D field in the input value list.
      /// </summary>
      private int _LocationInputOffset = -1;

      /// <summary>
      /// Index of the Intensity input field, or -1 if there is none.
      /// </summary>
      private int _IntensityInputIndex = -1;
      /// <summary>
      /// Offset of the Intensity field in the input value list.
      /// </summary>
      private int _IntensityInputOffset = -1;
      /// <summary>
      /// The default value of the intensity field.
      /// </summary>
      private short _IntensityDefault = -1;

      /// <summary>
      /// The progress monitor used to collect the results of sync writing.
      /// </summary>
      private ProgressMonitor _SyncProgressMonitor;

      /// <summary>
      /// Check that the Writer has not been closed.
      /// </summary>
      protected void CheckClosed()
      {
         if (_State == WriterState.Disposed)
         {
            throw new ObjectDisposedException("The object writing to " + _Location + " is closed.");
         }
      }

      /// <summary>
      /// Check that it is legal to add an object to the buffer.
      /// </summary>
      protected void CheckAdd()
      {
         CheckClosed();
         if (_State == WriterState.Canceled)
         {
            throw new InvalidOperationException("Writing to location " + _Location + " has been canceled.");
         }
         if (_State == WriterState.NotStarted)
         {
            throw new InvalidOperationException("Writing to location " + _Location + " has been initialized with a Begin() call.");
         }
         if (_State == WriterState.Done)
         {
            throw new InvalidOperationException("Writing to location " + _Location + " has already been completed.");
         }
      }

      /// <summary>
      /// Constructs a new <see cref="Writer"/> object.
      /// </summary>
      /// <param name="location">The <see cref="Identifier"/> for the writer being constructed.</param>
      /// <param name="fileName">The name of the file being written.</param>
      public Writer(Identifier location, string fileName)
      {
         _Location = location;
         _FileName = fileName;

         // FileMode.Create truncates any existing file of this name, and FileShare.None keeps
         // other processes from opening it while writing. The file exists from construction
         // onward, so a writer that is never begun still leaves a file until Dispose removes it.
         FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
         _Serializer = new PrimitiveNamedValuesSerializer(fileStream);
      }

      /// <summary>
      /// Attempt to close the stream without errors.
      /// </summary>
      private void CautiousClose()
      {
         // Close errors are swallowed because this runs on the failure and cancel paths. The
         // exception that caused the cleanup must reach the caller, not a secondary close error.
         try
         {
            _Serializer.Close();
         }
         catch
         {
            // just try to close it
         }
         // A null serializer means the file is no longer open for writing. Dispose relies on this:
         // a non-null serializer means the file is unfinished and must be deleted.
         _Serializer = null;
      }

      /// <summary>
      /// Close the file and delete it.
      /// </summary>
      private void CautiousCleanup()
      {
         CautiousClose();
         try
         {
            // The file is deleted only after the close above, because the FileShare.None handle
            // would otherwise keep the delete from succeeding on Windows. A failed delete is
            // ignored, so a partial file can remain on disk.
            File.Delete(_FileName);
         }
         catch
         {
         }
      }

      /// <summary>
      /// Clean up after a failure writing the file.
      /// </summary>
      /// <remarks>
      /// <para>This function changes the state to <see cref="WriterState.Failed"/>.</para>
      /// <para>It does not throw an exception.</para>
      /// </remarks>
      private void WriteFailure()
      {
         // End and SyncEnd accept only the Writing and SyncWriting states, so after this they
         // reject completing the file.
         _State = WriterState.Failed;
         CautiousCleanup();
      }

      /// <summary>
      /// Write a set of named values to the data file.
      /// </summary>
      /// <param name="toAdd">The data to write.</param>
      private void Write(NVPrimitiveNamedValues toAdd)
      {
         // Each record is the serialized Location3D value followed by a 2-byte short intensity.
         // AddItem and AddItems both write through here, so every record has this layout.
         try
         {
            ((NVPrimitiveNamedValues)toAdd.GetValueByIndex(_LocationInputIndex)).Serialize(_Serializer);

            // When the source has no intensity field, the default captured in SetTypes is written
            // instead. Every record therefore carries an intensity.
            if (_IntensityInputIndex > -1)
            {
               _Serializer.Write(toAdd.GetShortByIndex(_IntensityInputIndex));
            }
            else
            {
               _Serializer.Write(_IntensityDefault);
            }
         }
         catch
         {
            // The partial file is closed and deleted before the bare throw rethrows the original
            // exception with its stack intact.
            WriteFailure();
            throw;
         }
      }
    
      #region IRPropertyWriter Members

      /// <summary>
      /// Add an item to the output file.
      /// </summary>
      /// <param name="toAdd">The data to add to the file.</param>
      public void AddItem(IAnyProperty toAdd)
      {
         // CheckAdd lets only the Writing and SyncWriting states through; NotStarted, Canceled,
         // Done and Disposed all throw.
         CheckAdd();
         if (toAdd == null)
         {
            throw new IllegalArgumentException("No data to write");
         }
         // The TypeInfo must equal the one given to SetTypes. Another type could put Location3D at
         // a different index.
         if (toAdd == null || !_SourceType.Equals(toAdd.TypeInfo))
         {
            throw new IllegalArgumentException("The IAnyProperty does not contain the right type of object");
         }
         Write(toAdd.GetNamedValues());
      }

      /// <summary>
      /// Add a group of objects to the output file.
      /// </summary>
      /// <param name="toAdd">
      /// <para>A collection of the data to add to the file.</para>
      /// <para>This must be an <see cref="IUniformValuesList"/> instance.</para>
      /// </param>
      public void AddItems(IEnumerable toAdd)
      {
         CheckAdd();
         if (toAdd == null)
         {
            throw new IllegalArgumentException("No data to write");
         }
         // This builds the closed generic list type for the source's .NET type; for a DotNetType
         // of T it is IUniformValuesList<T>.
         Type listType = typeof(IUniformValuesList<>).MakeGenericType(_SourceType.DotNetType);
         TypeInfo listTypeInfo = TypeInfoFactory.GetTypeInfo(listType);
         listTypeInfo.Parameter = _SourceType;
         // This checks the runtime type of the argument, not only its declared interface.
         if (!listTypeInfo.DotNetType.IsAssignableFrom(toAdd.GetType()))
         {
            throw new IllegalArgumentException("The toAdd parameter is not an IUniformValuesList of the expected source type");
         }

         IUniformValuesListBase list = (IUniformValuesListBase)toAdd;
         // Matching .NET types do not guarantee the same field set, so the list's member TypeInfo
         // must also equal the source TypeInfo.
         if (!_SourceType.Equals(list.MemberType))
         {
            throw new IllegalArgumentException("The toAdd parameter is not an IUniformValuesList of the expected source type");
         }

         // The foreach casts each element to NVPrimitiveNamedValues. That cast runs outside
         // Write's try block, so a cast failure throws without deleting the partial file.
         foreach (NVPrimitiveNamedValues item in toAdd)
         {
            Write(item);
         }
      }

      /// <summary>
      /// Gets the <see cref="TypeInfo"/> of the object to write.
      /// </summary>
      /// <remarks>
      /// <para>The <see cref="AddItem"/> function requires an object whose <see cref="TypeInfo"/> is equal to this value.</para>
      /// <para>The <see cref="StreamItems"/> function requires the elements of the buffer to
      /// have this <see cref="TypeInfo"/>.</para>
      /// </remarks>
      public TypeInfo InputType
      {
         get
         {
            CheckClosed();
            // A clone is returned so that callers cannot alter the type that the stored indexes
            // and offsets were computed from.
            return (TypeInfo)_SourceType.Clone();
         }
      }

      /// <summary>
      /// Set the source and stored type information for future use.
      /// </summary>
      /// <param name="sourceType">The <see cref="TypeInfo"/> of data to be written.</param>
      /// <param name="requiredFields">The fields that must be stored.</param>
      /// <param name="optionalFields">The fields that should be stored if possible.</param>
      /// <param name="defaultValue">The default values for undefined fields.</param>
      /// <returns>The representation for the specified <paramref name="sourceType"/>
      /// that will be stored.</returns>
      public TypeInfo SetTypes(TypeInfo sourceType, ICollection<FieldDescription> requiredFields, ICollection<FieldDescription> optionalFields, NVPrimitiveNamedValues defaultValue)
      {
         CheckClosed();
         // The field indexes, offsets and item size computed below are used by every add call.
         // They must be fixed before Begin and cannot change during writing.
         if (_State != WriterState.NotStarted)
         {
            throw new InvalidOperationException("Types can only be set prior to the stat of writing.");
         }
         // A null requiredFields places no restriction. Otherwise at most two fields may be
         // required, and each must be the standard location or intensity field.
         if (requiredFields != null)
         {
            if (requiredFields.Count > 2)
            {
               throw new IllegalArgumentException("This writer can only store two fields.");
            }
            foreach (FieldDescription field in requiredFields)
            {
               if (!(WellKnownFields.Location3DProperty.Equals(field) || WellKnownFields.IntensityProperty.Equals(field)))
               {
                  throw new IllegalArgumentException("This writer can only store the standard location 3D and intensity fields.");
               }
            }
         }
         if (sourceType == null)
         {
            throw new ArgumentNullException("souceType");
         }
         if (sourceType.Fields == null)
         {
            throw new IllegalArgumentException("The sourceType parameter must contain field specifiers.");
         }

         // Location3D is mandatory because every record starts with it.
         if (!sourceType.Fields.Contains(WellKnownFields.Location3DProperty))
         {
            throw new IllegalArgumentException("This writer requires that sourceType parameter contain the standard location field.");
         }

         // Intensity may come either from the source or from defaultValue. One of them must supply
         // it so that every record can be written.
         if (!sourceType.Fields.Contains(WellKnownFields.IntensityProperty))
         {
            if (defaultValue == null || !defaultValue.TypeInfo.Fields.Contains(WellKnownFields.IntensityProperty))
            {
               throw new IllegalArgumentException("Either the source data or the defaultValue must contain the standard intensity field");
            }
         }

         // This is the position of the field in the named-value list; StreamFields uses it to pick
         // the field's buffer.
         _LocationInputIndex = sourceType.GetIndexOfName((Identifier)"PointCloudEngine.Property.Location3D");
         // This is the byte offset of the field inside one packed item; StreamItems uses it.
         _LocationInputOffset = sourceType.GetBytePackingOffsetByIndex(_LocationInputIndex);

         _IntensityInputIndex = sourceType.GetIndexOfName((Identifier)"PointCloudEngine.Property.Intensity");
         if (_IntensityInputIndex != -1)
         {
            _IntensityInputOffset = sourceType.GetBytePackingOffsetByIndex(_IntensityInputIndex);
         }
         else
         {
            _IntensityInputOffset = -1;
            // The default is read once here. Every later record without a source intensity gets
            // this same value.
            _IntensityDefault = defaultValue.GetShortByName((Identifier)"PointCloudEngine.Property.Intensity");
         }

         _SourceType = sourceType;
         // This is the stride between packed items in StreamItems. For example, with a packing
         // size of 20, item i starts at startIndex + 20 * i.
         _SourceSize = sourceType.GetBytePackingSize();
         // The stored representation is always the fixed property type, whatever source type was
         // given.
         return (TypeInfo)Constants.PropertyType.Clone();
      }

      /// <summary>
      /// Gets the <see cref="NVStoredType"/> of the output file that results from a save
      /// to it by this <see cref="Writer"/>
      /// </summary>
      public NVStoredType StoredType
      {
         get
         {
            CheckClosed();
            // A clone of the fixed stored type is returned so that callers cannot change the
            // shared constant.
            return (NVStoredType)((NVNamedValues)Constants.StoredType).Clone();
         }
      }

      /// <summary>
      /// Add a set of byte buffers and count of items from those buffers
      /// to be output.
      /// </summary>
      /// <param name="fields">
      /// <para>The field extents to be added. Normally this contains one member per field
      /// in the type of objects being output.</para>
      /// <para>The parameter is <see cref="IList"/> for easier indexing.</para>
      /// </param>
      /// <param name="count">The number of items from each of <paramref name="fields"/> to output.</param>
      public void StreamFields(IList<FieldBuffer> fields, int count)
      {
         CheckAdd();
         if (fields == null)
         {
            throw new IllegalArgumentException("No data provided");
         }
         // There must be one buffer per source field, indexed the same way as the source type's
         // fields.
         if (fields.Count != _SourceType.Fields.Count)
         {
            throw new IllegalArgumentException("Not enough fields");
         }
            
         if (count < 0)
         {
            throw new IllegalArgumentException("count is less than 0");
         }
         if (fields[_LocationInputIndex].Start < 0)
         {
            throw new IllegalArgumentException("Location start is less than 0");
         }
         // The buffer must hold count locations after Start. For example, with Start 10 and count
         // 3 it needs at least 10 + 3 * Location3DSize bytes.
         if (fields[_LocationInputIndex].Buffer.Length < fields[_LocationInputIndex].Start + count * Constants.Location3DSize)
         {
            throw new IllegalArgumentException("Not enough location bytes");
         }
         if (_IntensityInputIndex > -1)
         {
            if (fields[_IntensityInputIndex].Start < 0)
            {
               throw new IllegalArgumentException("Intensity start is less than 0");
            }
            // The intensity buffer is checked only when the source supplies intensity; otherwise
            // the default is written and no buffer is read.
            if (fields[_IntensityInputIndex].Buffer.Length < fields[_IntensityInputIndex].Start + count * Constants.IntensitySize)
            {
               throw new IllegalArgumentException("Not enough intensity bytes");
            }
         }

         try
         {
            // Each field has its own buffer, so location and intensity advance through separate
            // offsets that are each stepped once per item.
            int intensityOffset = 0;
            if (_IntensityInputIndex > -1)
            {
               intensityOffset = fields[_IntensityInputIndex].Start;
            }

            int locationOffset = fields[_LocationInputIndex].Start;
            // A count of zero writes nothing and leaves the state unchanged.
            for (int i = 0; i < count; ++i)
            {
               _Serializer.Write(fields[_LocationInputIndex].Buffer, locationOffset, Constants.Location3DSize);
               locationOffset += Constants.Location3DSize;

               if (_IntensityInputOffset > -1)
               {
                  _Serializer.Write(fields[_IntensityInputIndex].Buffer, intensityOffset, Constants.IntensitySize);
                  intensityOffset += Constants.IntensitySize;
               }
               else
               {
                  _Serializer.Write(_IntensityDefault);
               }
            }
         }
         catch
         {
            // Any write error deletes the partial file before the exception is rethrown.
            WriteFailure();
            throw;
         }
      }

      /// <summary>
      /// Add a sequence of items from a set of serialized bytes to be output.
      /// </summary>
      /// <param name="itemBytes">
      /// <para>A buffer that contains the items. This buffer must have the properties described
      /// in <see cref="TypeInfo.IsContinuousByteBuffer"/> for the buffer's <see cref="TypeInfo"/>.</para>
      /// <para>The same buffer can be used to queue items from many other calls to this function.</para>
      /// </param>
      /// <param name="startIndex">The byte index from which to start the output.
      /// The byte to index the output depend on the <see cref="TypeInfo"/> of
      /// the buffer's <see cref="BatcherInput.InputType"/>,
      /// and cannot simply be calculated from the index of the element of the serialized data.
      /// This value is greater than or equal to and less than <paramref name="itemBytes"/> length.</param>
      /// <param name="count">The number of items from this buffer to output.</param>
      public void StreamItems(byte[] itemBytes, int startIndex, int count)
      {
         CheckAdd();
         if (itemBytes == null)
         {
            throw new IllegalArgumentException("No data provided");
         }
         if (startIndex < 0)
         {
            throw new IllegalArgumentException("startIndex is less than 0");
         }
         if (count < 0)
         {
            throw new IllegalArgumentException("count is less than 0");
         }
         // This is the bounds check for the packed items. For example, with startIndex 4, count 3
         // and _SourceSize 20, itemBytes needs at least 64 bytes.
         if (itemBytes.Length < startIndex + count * _SourceSize)
         {
            throw new IllegalArgumentException("Not enough bytes for startIndex and count");
         }

         try
         {
            int offset = startIndex;
            for (int i = 0; i < count; ++i)
            {
               // Only the location and intensity bytes are copied out of each packed item. Any
               // other source fields are dropped.
               _Serializer.Write(itemBytes, offset + _LocationInputOffset, Constants.Location3DSize);
               if (_IntensityInputOffset > -1)
               {
                  _Serializer.Write(itemBytes, offset + _IntensityInputOffset, Constants.IntensitySize);
               }
               else
               {
                  _Serializer.Write(_IntensityDefault);
               }

               // The offset moves by the whole item size, not by the bytes written, so it stays
               // aligned to the start of the next item.
               offset += _SourceSize;
            }
         }
         catch
         {
            // Any write error deletes the partial file before the exception is rethrown.
            WriteFailure();
            throw;
         }
      }
      #endregion

      #region IRMetadataContainer Members

      /// <summary>
      /// Defines a user field in the metadata of a certain object.
      /// </summary>
      /// <param name="fieldName">
      /// <para>An <see cref="Identifier"/> specifying the name of the field
      /// that will be added to the object. The identifier must not collide with
      /// any existing fields.</para>
      /// </param>
      /// <param name="fieldType">
      /// <para>The <see cref="TypeInfo"/> of the new field.
      /// This type information must support serialization with <see cref="PrimitiveNamedValuesSerializer"/>.
      /// Currently, these are the primitive built-in types.</para></param>
      /// <param name="fieldValue">
      /// <para>
      /// The value of the new field.
      /// The value's .NET type must match the specified type descriptor.</para>
      /// </param>
      public void CreateUserMetadataField(Identifier fieldName, TypeInfo fieldType, object fieldValue)
      {
         CheckClosed();
         // CheckClosed runs first, so a disposed writer reports ObjectDisposedException rather
         // than the unsupported-metadata error.
         throw new OperationNotDefinedException("This object does not support user metadata");
      }

      /// <summary>
      /// Gets a user field from the metadata of the object.
      /// </summary>
      /// <param name="field"><para>An <see cref="Identifier"/> specifying the name of the field
      /// to be retrieved. This value must be the full identifier of the field, not the local name of it.</para></param>
      /// <returns>
      /// <para>The value of the field, of the type matching the <see cref="TypeInfo"/> value with which it was created.</para>
      /// </returns>
      /// <exception cref="OperationNotDefinedException">If the object does not support user metadata fields in general.</exception>
      /// <exception cref="NoSuchIdentifierException">If the object does not contain the specified user metadata field.</exception>
      public object GetUserMetadataField(Identifier field)
      {
         CheckClosed();
         throw new NoSuchIdentifierException("This object does not support user metadata");
      }

      /// <summary>
      /// Gets whether user metadata may be added to the object.
      /// </summary>
      /// <value>
      /// <list>
      /// <item><term><see lang="true"/>:</term><description>Implying that it is possible to use the <see cref="CreateUserMetadataField"/>
      /// and <see cref="SetUserMetadataField"/> functions.</description></item>
      /// <item><term><see lang="false"/>:</term><description>Implying that it is not possible to use the <see cref="CreateUserMetadataField"/>
      /// and <see cref="SetUserMetadataField"/> functions.</description></item>
      /// </list>
      /// </value>
      public bool HasMutableUserMetadata
      {
         get
         {
            CheckClosed();
            return false;
         }
      }

      /// <summary>
      /// Gets all fields of intrinsic metadata of this instance.
      /// </summary>
      /// <value>
      /// <para>All intrinsic metadata of this object.</para>
      /// <para>
      /// The keys of the <see cref="NVNamedValues"/> represent the intrinsic metadata field
      /// identifiers, and the values of the <see cref="NVNamedValues"/> represent
      /// the corresponding field values.</para>
      /// </value>
      public NVElementaryNamedValues IntrinsicMetadata
      {
         get
         {
            CheckClosed();
            return new NVElementaryNamedValues();
         }
      }

      /// <summary>
      /// Sets a user field's value in the metadata.
      /// </summary>
      /// <param name="field"><para>An <see cref="Identifier"/> specifying the name of the field
      /// where the value is to be changed. This value must be the full identifier of the field,
      /// not the local name of it.</para></param>
      /// <param name="fieldValue">
      /// <para>
      /// The new value of the field.
      /// The value's .NET type must match the specified type descriptor from the <see cref="CreateUserMetadataField"/> function.</para>
      /// </param>
      /// <exception cref="OperationNotDefinedException">If the object does not support user metadata fields in general.</exception>
      /// <exception cref="NoSuchIdentifierException">If the object does not contain the specified user metadata field.</exception>
      public void SetUserMetadataField(Identifier field, object fieldValue)
      {
         CheckClosed();
         throw new OperationNotDefinedException("This object does not support user metadata");
      }

      /// <summary>
      /// Gets all fields of user metadata of this instance.
      /// </summary>
      /// <value>
      /// <para>
      /// The keys of the <see cref="NVNamedValues"/> represent the user metadata field
      /// identifiers, and the values of the <see cref="NVNamedValues"/> represent
      /// the corresponding field values.</para>
      /// <para>A conversion of the <see cref="NVNamedValues"/> results may be conducted
      /// using the <see cref="NVNamedValues.ToDictionary()"/> function.</para>
      /// </value>
      public NVElementaryNamedValues UserMetadata
      {
         get
         {
            CheckClosed();
            return new NVElementaryNamedValues();
         }
      }

      #endregion

      #region IRLocated Members

      /// <summary>
      /// Gets the identifier of the object carrying the <see cref="IRLocated"/> instance.
      /// </summary>
      /// <value>
      /// <para>The identifier of the object from which an <see cref="IRLocated"/> instance has
      /// been derived.</para>
      /// <para>If this <see cref="Writer"/> instance has been derived from a <see cref="IRPropertyStore"/>, this
      /// is the location identifier of that <see cref="IRPropertyStore"/> and the
      /// <see cref="IRPropertyWriter"/> instance that has been derived from a <see cref="IRPropertyWriter"/>,
      /// this is the location identifier of that <see cref="IRPropertyWriter"/>.</para>
      /// </value>
      public Identifier Location
      {
         get
         {
            CheckClosed();
            return _Location;
         }
      }
      #endregion

      #region IRBatcher Members

      /// <summary>
      /// Query the current type of transaction support of the queue.
      /// </summary>
      /// <value>
      /// <para>Indication of whether the object supports transactions.
      /// In this sample, the <see cref="Writer"/> supports single-shot transactions.</para>
      /// </value>
      public TransactionSupportType TransactionSupportType
      {
         get
         {
            CheckClosed();
            return TransactionSupportType.Single;
         }
      }

      /// <summary>
      /// Begin a transaction.
      /// </summary>
      /// <remarks>
      /// <para>Only one <see cref="Begin"/> may be issue. After the first
      /// <see cref="Begin"/> call, the only legal calls are additional <see cref="StreamFields"/> or <see cref="StreamItems"/> 
      /// calls, one <see cref="End()"/> call that ends the transaction,
      /// or Dispose to terminate the overall file access (resulting in unspecified file state).</para>
      /// </remarks>
      public void Begin()
      {
         CheckClosed();
         if (_State != WriterState.NotStarted)
         {
            throw new InvalidOperationException("Begin can only be called once and must be called before Dispose().");
         }
         _State = WriterState.Writing;
      }

      /// <summary>
      /// Signal that no further information should be output from the
      /// operations since the last <see cref="Begin"/> call.
      /// </summary>
      /// <remarks>
      /// <para><see cref="Cancel"/> may be called after a successful <see cref="End()"/> call to back-out
      /// the changes, unless <see cref="End()"/> fires <see cref="RunCompleted"/> with the
      /// <see cref="RunCompleteState.DisposedBeforeComplete"/> flag set in the passed
      /// <see cref="RunCompleteArgs"/>.</para>
      /// </remarks>
      public void Cancel()
      {
         CheckClosed();
         // Cancel is accepted in both the asynchronous and the synchronous writing states. After
         // End or SyncEnd has set Done, a finished file cannot be deleted through Cancel.
         if (_State != WriterState.Writing && _State != WriterState.SyncWriting)
         {
            throw new InvalidOperationException("Cancel can only be called after [Sync]Begin() and before [Sync]End() or Dispose().");
         }
         if (_State == WriterState.Failed)
         {
            throw new InvalidOperationException("The write process has failed.");
         }
         _State = WriterState.Canceled;
         // Canceling closes the stream and deletes the partial file.
         CautiousCleanup();
      }

      /// <summary>
      /// End the sequence of requests to write objects.
      /// </summary>
      /// <returns>Object used to monitor the progress of the write operation.
      /// The result is a newly-constructed <see cref="Properties3D"/> instance.</returns>
      public IVProgressMonitor End()
      {
         CheckClosed();
         if (_State != WriterState.Writing)
         {
            throw new InvalidOperationException("End can only be called after Begin() and before Cancel() or Dispose().");
         }
         if (_State == WriterState.Failed)
         {
            throw new InvalidOperationException("The write process has failed.");
         }
         // Done is set before the close, so a close failure cannot lead to a second End. The
         // failure goes to the monitor instead.
         _State = WriterState.Done;

         ProgressMonitor monitor = new ProgressMonitor();
         try
         {
            // Closing flushes the file. Errors here are reported through the returned monitor, not
            // thrown from End.
            _Serializer.Close();
            monitor.SetDone(new Properties3D(_Location, _FileName));
         }
         catch (Exception e)
         {
            monitor.SetFailed(e);
         }
         
         // Clearing the serializer keeps Dispose from deleting the file after End. This holds even
         // when the close failed.
         _Serializer = null;

         // The caller receives a wrapper; the result is already set, so the monitor is complete on
         // return.
         return new LocalProgressMonitor(monitor);
      }

      /// <summary>
      /// Set options that can be applied to a single queue operation.
      /// </summary>
      /// <remarks>
      /// <para>This implementation of the <see cref="IRBatcher"/> interface does not
      /// support any options.</para>
      /// </remarks>
      public void SetOptions(NVNamedValues options)
      {
         CheckClosed();
         if (_State != WriterState.NotStarted)
         {
            throw new InvalidOperationException("Options can only be set prior to the stat of writing.");
         }
      }
      #endregion

      #region IDisposable Members

      /// <summary>
      /// Dispose of the object.
      /// </summary>
      ~Writer()
      {
         // A writer collected without Dispose still has its unfinished file removed.
         if (_State != WriterState.Disposed)
         {
            _State = WriterState.Disposed;

            Dispose(false);
         }
      }

      /// <summary>
      /// Free resources when the instance is completely disposed.
      /// </summary>
      protected virtual void Dispose(bool isDisposing)
      {
         // The serializer is still set only if End, SyncEnd, Cancel and write failure were never
         // reached, so the file is partial and is deleted.
         if (_Serializer != null)
         {
            // This will only happen if the writer was interrupted before being closed.
            CautiousCleanup();
         }
      }

      /// <summary>
      /// End the write process, close the data file, and free resources, regardless
      /// of whether the writing ended successfully.
      /// </summary>
      public void Dispose()
      {
         // Repeated Dispose calls do nothing. The state is set first so that the finalizer skips
         // cleanup as well.
         if (_State != WriterState.Disposed)
         {
            _State = WriterState.Disposed;

            Dispose(true);

            // The finalizer is suppressed because cleanup has already run.
            GC.SuppressFinalize(this);
         }
      }
      #endregion

      #region IRSyncBatcher Members

      public ICollection<FieldDescription> ComputableIntrinsicMetadataFields
      {
         get
         {
            // An empty array means this writer has no computable intrinsic metadata fields.
            return new FieldDescription[0];
         }
      }

      /// <summary>
      /// Legacy function to add a user metadata field.
      /// </summary>
      /// <param name="fieldDescription">
      /// <para>The fully-qualified name of the field to add.</para>
      /// </param>
      /// <param name="fieldValue">
      /// <para>The value of the field to add. The type of this parameter must match the type
      /// specified in <paramref name="fieldDescription"/>.</para>
      /// </param>
      public void CreateUserMetadataField(FieldDescription fieldDescription, object fieldValue)
      {
         throw new NotSupportedException("This object does not support user metadata");
      }

      public void DeleteUserMetadataField(Identifier fieldName)
      {
         throw new NotSupportedException("This object does not support user metadata");
      }

      /// <summary>
      /// Compute an intrinsic metadata field and update the value in the metadata.
      /// </summary>
      /// <param name="field">
      /// The description of the intrinsic metadata field for which
      /// to compute the value.</param>
      /// <remarks>
      /// <para>This writer has no computable intrinsic metadata fields, so this function
      /// always throws an <see cref="ArgumentException"/>.</para>
      /// </remarks>
      public IVProgressMonitor ComputeIntrinsicMetadata(FieldDescription field)
      {
         throw new ArgumentException("field");
      }

      /// <summary>
      /// Sync and asynchronous writing share the single Begin rule: either one may start writing,
      /// and only from NotStarted.
      /// </summary>
      public IVProgressMonitor SyncBegin()
      {
         CheckClosed();
         if (_State != WriterState.NotStarted)
         {
            throw new InvalidOperationException("Begin can only be called once and must be called before Dispose().");
         }

         _State = WriterState.SyncWriting;
         // The monitor is handed out at SyncBegin so the caller holds the result handle before any
         // data is written. SyncEnd completes it later.
         _SyncProgressMonitor = new ProgressMonitor();
         return new LocalProgressMonitor(_SyncProgressMonitor);
      }

      public void SyncEnd()
      {
         CheckClosed();
         if (_State != WriterState.SyncWriting)
         {
            throw new InvalidOperationException("End can only be called after SyncBegin() and before Cancel() or Dispose().");
         }
         if (_State == WriterState.Failed)
         {
            throw new InvalidOperationException("The write process has failed.");
         }
         // As in End, Done is set before the close, and close errors go to the monitor rather than
         // being thrown.
         _State = WriterState.Done;

         try
         {
            _Serializer.Close();
            _SyncProgressMonitor.SetDone(new Properties3D(_Location, _FileName));
         }
         catch (Exception e)
         {
            _SyncProgressMonitor.SetFailed(e);
         }

         // Clearing the serializer keeps Dispose from deleting the completed file.
         _Serializer = null;
      }
      #endregion
   }

   internal class ProgressMonitor : BasicRemoteProgressMonitor
   {
      /// <summary>
      /// This records whether the client ever took the result, which decides whether this monitor
      /// must dispose it.
      /// </summary>
      private bool _ResultFetched = false;

      protected override object InnerGetResult()
      {
         _ResultFetched = true;
         return base.InnerGetResult();
      }

      /// <summary>
      /// This runs under the monitor lock so that the check on IsClosed cannot interleave with
      /// closing.
      /// </summary>
      public override void SetDone(object result)
      {
         lock (Lock)
         {
            base.SetDone(result);
            // If the monitor was already closed before the result arrived, no client can fetch it,
            // so a disposable result is disposed here.
            if (IsClosed)
            {
               if (result is IDisposable)
               {
                  try
                  {
                     ((IDisposable)result).Dispose();
                  }
                  catch
                  {
                     // Don't know what to do about this, but it may happen if the client is terminated abnormally.
                  }
               }
            }
         }
      }

      protected override void Dispose(bool disposing)
      {
         // A result that was never fetched has no other owner, so it is disposed along with the
         // monitor. Fetching the result hands ownership to the client.
         if (disposing && !_ResultFetched)
         {
            try
            {
               // InnerGetResult also sets the fetched flag. Any failure here, including a result
               // that is not IDisposable, is ignored so that base disposal still runs.
               IDisposable disposable = (IDisposable)InnerGetResult();
               disposable.Dispose();
            }
            catch
            {
               // Don't know what to do about this, but it may happen if the client is terminated abnormally.
            }
         }

         base.Dispose(disposing);
      }
   }

}

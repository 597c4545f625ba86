/*
 * A sealed named-values tuple that keeps the standard fields of NVLong2D and adds extra fields
 * listed in its TypeInfo after them. Indexes below the parent's field count are handed to the base
 * class. Higher indexes map into an array of AnyValue holders at offset index minus that count. A
 * name-to-index table covering every field is built at construction and exposed through Indexes.
 * Typed getters and setters, cloning, and both serialization paths use the same split: the base
 * fields first, then the extension fields in index order.
 */
#pragma warning disable 108
// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
namespace SelviZa.ApiFramework.Tuples
{
   using System;
   using System.Collections;
   using SelviZa.ApiFramework.Core;
   using System.Runtime.Serialization;
   using System.Security.Permissions;
   using System.Collections.Generic;
   
   /// <summary>
   /// Named values of primitive types extended with additional parameters.<p>
   /// Base class: <see cref="Tuples.NVLong2D"/>
   /// </summary>
   [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Long2DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
   [ExtendedNamedValues]
   [Serializable]
   [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
   public sealed class NVLong2DEx: NVLong2D
   {
      #region class internal data
      /// <summary>
      /// The parameterless constructor passes a clone of this TypeInfo, not the shared object, so
      /// each such instance gets its own copy.
      /// </summary>
      private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLong2DEx));
      private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLong2D));
      /// <summary>
      /// This is the dividing index between base and extension fields. It reads mParentTypeInfo,
      /// which is declared above it, so static initialization in textual order has already set that
      /// field.
      /// </summary>
      private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
      /// <summary>
      /// Element k holds field number mParentSize + k. For example, with 3 parent fields, element 0
      /// is field 3.
      /// </summary>
      private NVNamedValues.AnyValue[] mExtensionFields;
      /// <summary>
      /// Maps each field name to its index. It is filled by CreateExtensionFields and returned by
      /// the Indexes override, so lookups by name also reach the extension fields.
      /// </summary>
      private Hashtable mIndexes = new Hashtable();
      /// <summary>
      /// Total field count. Any index at or above it makes the by-index accessors throw
      /// IndexOutOfBounds.
      /// </summary>
      private int mSize;
      #endregion

      #region construction
      /// <summary>
      /// The base constructor runs first with typeInfo. After that, CreateExtensionFields can size
      /// its array from the TypeInfo property, and mSize records the full field count.
      /// </summary>
      private NVLong2DEx(TypeInfo typeInfo, bool fromSubclass): base(typeInfo, true)
      {
         // Starting at 0 means the names of the parent fields are also entered in mIndexes, not
         // only the added ones.
         CreateExtensionFields(0);
         mSize = typeInfo.Fields.Count; 
      }

      /// <summary>
      /// Always allocates a new array with one slot per field past the parent's. start only limits
      /// which names are indexed and which slots get an AnyValue. Example: 3 parent fields and 5
      /// fields in total give length 2, and fields 3 and 4 fill slots 0 and 1. If called with start
      /// = mParentSize, the parent names are not re-entered.
      /// </summary>
      private void CreateExtensionFields(int start)
      {
         mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
         for(int i = start; i < TypeInfo.Fields.Count; i++)
         {
            // The Hashtable indexer replaces any existing entry, so if two fields share a name,
            // the later index wins.
            mIndexes[TypeInfo.Fields[i].Name] = i;
            if(i >= mParentSize)
            {
               // Each slot gets an AnyValue built from its own field description, so the slot
               // holds that field's type.
               mExtensionFields[i-mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
            }
         }
      }
      /// <summary>
      /// Constructs a new instance of this class. Default TypeInfo is used.
      /// </summary>
      public NVLong2DEx(): this((TypeInfo)mDefaultTypeInfo.Clone(), false)
      {
      }

      /// <summary>
      /// Constructs a new instance of this class with given TypeInfo.
      /// </summary>
      /// <param name="typeInfo">Actual type info, may contain additional named values to this one.</param>
      public NVLong2DEx(TypeInfo typeInfo): this(typeInfo, false)
      {
      }

    /// <summary>
    /// Constructs a new instance of this class with additional fields of given <paramref name="additionalFields"/> appended to the standard fields.
    /// </summary>
    /// <param name="additionalFields">Additional types info.</param>
    public NVLong2DEx(IList<FieldDescription> additionalFields): this(CreateTypeInfoFromFields(additionalFields))
    {
    }

    /// <summary>
    /// The additional fields are appended after the fields already in the returned TypeInfo, in
    /// list order, so they take indexes from the parent count upward. An empty list yields only the
    /// standard fields.
    /// </summary>
    private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
    {
        var typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLong2DEx));
        foreach (var fieldDesription in additionalFields)
        {
            typeInfo.Fields.Add(fieldDesription);
        }
        return typeInfo;
    }

      #endregion

      #region read and write access by field index
      /// <summary>
      /// All indexes of fields.
      /// </summary>
      /// <seealso cref="NVNamedValues.Indexes"/>
      protected override Hashtable Indexes
      {
         get
         {
            // Returns this instance's own table, built from its TypeInfo, so it includes any extra
            // fields the instance was created with.
            return mIndexes;
         }
      }
      
      /// <summary>
      /// Routing shared by every by-index member below, shown with 3 parent fields and mSize 5.
      /// Index 1 goes to the base, index 4 reads slot 1, and index 5 throws. Negative indexes fall
      /// into the base branch.
      /// </summary>
      public override object GetValueByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetValueByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetValue();
      }
      
      /// <summary>
      /// The set path routes like the get path. Only extension indexes write into this class's
      /// AnyValue slots.
      /// </summary>
      public override void SetValueByIndex(int index, object value)
      {
         if(index < mParentSize)
         {
            base.SetValueByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetValue(value);
      }
      
      /// <summary>
      /// Typed access to an extension field is delegated to the slot's AnyValue. Any conversion or
      /// type check for the requested primitive happens there, not here.
      /// </summary>
      public override bool GetBooleanByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetBooleanByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetBoolean();
      }
      
      public override void SetBooleanByIndex(int index, bool value)
      {
         if(index < mParentSize)
         {
            base.SetBooleanByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetBoolean(value);
      }
      
      public override byte GetByteByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetByteByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetByte();
      }
      
      public override void SetByteByIndex(int index, byte value)
      {
         if(index < mParentSize)
         {
            base.SetByteByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetByte(value);
      }
      
      public override char GetCharByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetCharByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetChar();
      }
      
      public override void SetCharByIndex(int index, char value)
      {
         if(index < mParentSize)
         {
            base.SetCharByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetChar(value);
      }
      
      public override short GetShortByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetShortByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetShort();
      }
      
      public override void SetShortByIndex(int index, short value)
      {
         if(index < mParentSize)
         {
            base.SetShortByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetShort(value);
      }
      
      public override int GetIntByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetIntByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetInt();
      }
      
      public override void SetIntByIndex(int index, int value)
      {
         if(index < mParentSize)
         {
            base.SetIntByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetInt(value);
      }
      
      /// <summary>
      /// The parent type's own fields go through the base getter. Only fields added by the TypeInfo
      /// reach the AnyValue slots.
      /// </summary>
      public override long GetLongByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetLongByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetLong();
      }
      
      public override void SetLongByIndex(int index, long value)
      {
         if(index < mParentSize)
         {
            base.SetLongByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetLong(value);
      }
      
      public override float GetFloatByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetFloatByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetFloat();
      }
      
      public override void SetFloatByIndex(int index, float value)
      {
         if(index < mParentSize)
         {
            base.SetFloatByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetFloat(value);
      }
      
      public override double GetDoubleByIndex(int index)
      {
         if(index < mParentSize)
         {
            return base.GetDoubleByIndex(index);
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         return mExtensionFields[index-mParentSize].GetDouble();
      }
      
      public override void SetDoubleByIndex(int index, double value)
      {
         if(index < mParentSize)
         {
            base.SetDoubleByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetDouble(value);
      }
      
      /// <summary>
      /// Enum values for extension fields are stored through the slot's AnyValue, just like the
      /// primitive setters.
      /// </summary>
      protected override void SetApiEnumByIndex(int index, ApiEnum value)
      {
         if(index < mParentSize)
         {
            base.SetApiEnumByIndex(index, value);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].SetApiEnum(value);
      }
      #endregion

      #region object services
      public override object Clone()
      {
         // The base Clone builds the copy. The extension array is then replaced below, so the
         // clone's setters write to its own AnyValue objects instead of this instance's.
         NVLong2DEx clone = (NVLong2DEx)base.Clone();
         // Uses this instance's array length, so the clone gets exactly as many extension slots as
         // the original.
         int size = mExtensionFields.GetLength(0);
         clone.mExtensionFields = new NVNamedValues.AnyValue[size];
         for(int i = 0; i < size; i++)
         {
            clone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
         }
         return clone;
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
      public override void SerializeFields(SerializationInfo info, StreamingContext context)
      {
         // Base fields are written first. Each extension field is then stored under its field
         // name, so DeserializeFields can find it by name.
         base.SerializeFields(info, context);
         for(int i = mParentSize; i < TypeInfo.Fields.Count; i++)
         {
            mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
         }
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
      public override void DeserializeFields(SerializationInfo info, StreamingContext context)
      {
         // Rebuilds the extension slots with fresh AnyValues if the array is missing or shorter
         // than the extension fields now listed in TypeInfo. This runs before any value is read.
         if(mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count-mParentSize)
         {
            CreateExtensionFields(mParentSize);
         }
         // Set before the loop and before later index checks, so accessors accept every field in
         // the current TypeInfo.
         mSize = TypeInfo.Fields.Count;
         base.DeserializeFields(info, context);
         for(int i = mParentSize; i < mSize; i++)
         {
            // Each value is read back by field name, matching the names SerializeFields wrote.
            mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
         }
      }
      #endregion

      #region non-public serialization
      /// <summary>
      /// Serializes named values.
      /// <p>
      /// This library is a <b>mixed assembly</b> containing managed (.Net) and unmanaged
      /// (C) code. Unmanaged code is not covered by ApiFramework's documentation. Please read the respective
      /// header files.
      /// </summary>
      /// <param name="serializer">Serializes data from this instance to given serializer.</param>
      [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
      public override void Serialize(PrimitiveNamedValuesSerializer serializer)
      {
         // Positional format with no names: base fields first, then extension slots in index
         // order. Deserialize must read from an instance with the same extension layout, because
         // its count comes from its own array.
         base.Serialize(serializer);
         int size = mExtensionFields.GetLength(0);
         for(int i = 0; i < size; i++)
         {
            mExtensionFields[i].Serialize(serializer);
         }
      }

      /// <summary>
      /// Initializes this instance with data read from deserializer.
      /// <p>
      /// This library is a <b>mixed assembly</b> containing managed (.Net) and unmanaged
      /// (C) code. Unmanaged code is not covered by ApiFramework's documentation. Please read the respective
      /// header files.
      /// </summary>
      /// <param name="deserializer">Deserializes data from given deserializer to this instance.</param>
      [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
      public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
      {
         base.Deserialize(deserializer);
         // The number of values read is this instance's slot count, not anything stored in the
         // stream.
         int size = mExtensionFields.GetLength(0);
         for(int i = 0; i < size; i++)
         {
            mExtensionFields[i].Deserialize(deserializer);
         }
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
      public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
      {
         // Writes a single field, using the same base/extension split and bounds check as the
         // typed accessors.
         if(index < mParentSize)
         {
            base.SerializeByIndex(serializer, index);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].Serialize(serializer);
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
      public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
      {
         // Reads a single field into the matching slot. It must be paired with a SerializeByIndex
         // call for the same index.
         if(index < mParentSize)
         {
            base.DeserializeByIndex(deserializer, index);
            return;
         }
         if(index >= mSize)
         {
            throw IndexOutOfBounds(index);
         }
         mExtensionFields[index-mParentSize].Deserialize(deserializer);
      }

      /// <summary>
      /// The range is inclusive at both ends. Example with 3 parent fields and range 1..4: the base
      /// writes fields 1..2, start becomes 3, and slots 0..1 are written. With range 0..2, start
      /// becomes 3 and end 2 is below it, so no extension field is written.
      /// </summary>
      protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
      {
         if(start < mParentSize)
         {
            // Clamps the base's part of the range to its last field, so the base never sees an
            // extension index.
            int parentEnd = end < mParentSize ? end : mParentSize-1;
            base.InnerSerializeByIndexRange(serializer, start, parentEnd);
            start = mParentSize;
         }
         if(end >= start)
         {
            // Converts field indexes to slot indexes only after the base part has been handled.
            start -= mParentSize;
            end -= mParentSize;
            for(int i = start; i <= end; i++)
            {
               mExtensionFields[i].Serialize(serializer);
            }
         }
      }

      /// <summary>
      /// Mirrors InnerSerializeByIndexRange with the same split and clamping. It must be given the
      /// same start and end that were used when writing, so values land in the fields they came
      /// from.
      /// </summary>
      protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
      {
         if(start < mParentSize)
         {
            int parentEnd = end < mParentSize ? end : mParentSize-1;
            base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
            start = mParentSize;
         }
         if(end >= start)
         {
            start -= mParentSize;
            end -= mParentSize;
            for(int i = start; i <= end; i++)
            {
               mExtensionFields[i].Deserialize(deserializer);
            }
         }
      }
      #endregion
   }
}
// ReSharper restore InconsistentNaming
// ReSharper restore RedundantNameQualifier
#pragma warning restore 108

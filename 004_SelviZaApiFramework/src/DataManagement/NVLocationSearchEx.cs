using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;


using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;

using Identifier = SelviZa.ApiFramework.Core.Identifier;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.DataManagement
{
   [Serializable]
   [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationSearchEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
   [ExtendedNamedValues]
   [Obfuscation(Exclude = true, ApplyToMembers = true)]
   public sealed class NVLocationSearchEx : NVLocationSearch
   {
      #region fields

      /// <summary>
      /// Fields added to this type at run time are appended to a clone of this TypeInfo, so this
      /// shared instance is never modified by the public constructors.
      /// </summary>
      private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationSearchEx));

      /// <summary>
      /// Holds only the fields beyond the parent's; extension field i is stored at
      /// mExtensionFields[i - mParentSize].
      /// </summary>
      private NVNamedValues.AnyValue[] mExtensionFields;
      /// <summary>
      /// Maps a field name to its overall position, covering both parent and extension fields.
      /// </summary>
      private Hashtable mIndexes = new Hashtable();
      /// <summary>
      /// Total field count, parent plus extensions; indexes from mParentSize up to mSize - 1 are
      /// served from mExtensionFields.
      /// </summary>
      private int mSize;

      #endregion

      #region constructors

      /// <summary>
      /// The fromSubclass flag is not read here; callers pass a TypeInfo that this instance then
      /// owns and may grow.
      /// </summary>
      private NVLocationSearchEx(TypeInfo typeInfo, bool fromSubclass)
         : base(typeInfo, true)
      {
         // Starting at 0 registers every field name in mIndexes, including the parent's, before
         // mSize is set.
         CreateExtensionFields(0);
         mSize = typeInfo.Fields.Count;
      }

      /// <summary>
      /// Creates an instance of the extended NVLocationSearch class.
      /// </summary>
      public NVLocationSearchEx()
         : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
      { }

      /// <summary>
      /// Creates an instance of the extended NVLocationSearch class.
      /// </summary>
      /// <param name="typeInfo"> the type information for the new extended NVLocationSearch
      /// </param>
      public NVLocationSearchEx(TypeInfo typeInfo)
         : this((TypeInfo)typeInfo.Clone(), false)
      { }

      /// <summary>
      /// Creates an instance of the extended NVLocationSearch class.
      /// </summary>
      /// <param name="additionalFields"> the fields to be added to the extended NVLocationSearch class. They are
      /// appended to the fields of LocationSearch.
      /// </param>
      public NVLocationSearchEx(IList<FieldDescription> additionalFields)
         : this(CreateTypeInfoFromFields(additionalFields))
      { }

      #endregion

      /// <summary>
      /// Each call fetches TypeInfo from the factory and appends to it, and the result is then
      /// cloned again by the constructor it is passed to.
      /// </summary>
      private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
      {
         TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationSearchEx));

         // A null list throws here, and a duplicate name is not rejected at this point.
         foreach (FieldDescription description in additionalFields)
         {
            typeInfo.Fields.Add(description);
         }

         return typeInfo;
      }

      /// <summary>
      /// Gets the indexes of the Hashtable.
      /// </summary>
      protected override Hashtable Indexes
      {
         get { return mIndexes; }
      }

      /// <summary>
      /// Only fields from start onward get an index entry, but the array is always reallocated at
      /// full extension length. For example, with 5 parent fields and 7 fields in total, it has 2
      /// slots, for fields 5 and 6.
      /// </summary>
      private void CreateExtensionFields(int start)
      {
         mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

         for (int i = start; i < TypeInfo.Fields.Count; ++i)
         {
            // A later field with the same name overwrites the earlier index entry.
            mIndexes[TypeInfo.Fields[i].Name] = i;
            if (i >= mParentSize)
               mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue((FieldDescription)TypeInfo.Fields[i]);
         }
      }

      /// <summary>
      /// Returns the overall index of the new field, which is always the old mSize, so callers can
      /// set its value by index.
      /// </summary>
      private int AddField(FieldDescription description)
      {
         // The duplicate check runs before TypeInfo is touched, so a rejected name leaves this
         // instance unchanged.
         if (HasNamedField(description.Name))
         {
            throw NVNamedValues.NameExists(description.Name);
         }

         int index = mSize;

         TypeInfo.Fields.Add(description);
         Indexes[description.Name] = index;

         // The array is grown by one with each added field, so adding n fields one at a time costs
         // O(n²) copying.
         NVNamedValues.AnyValue[] newValues = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
         Array.Copy(mExtensionFields, newValues, mExtensionFields.Length);

         newValues[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);

         mExtensionFields = newValues;
         // This is updated last; until then the new index equals the old mSize and would fail the
         // bounds check in the setters.
         mSize = TypeInfo.Fields.Count;

         return index;
      }

      #region fields

      /// <summary>
      /// Retrieves the value of the field at the specified location in the list of
      /// fields.
      /// </summary>
      /// <param name="index">the location of the field
      /// </param>
      /// <returns>the value
      /// </returns>
      public override object GetValueByIndex(int index)
      {
         // Negative indexes fall into this branch, and the base class decides how to handle them.
         if (index < mParentSize)
         {
            return base.GetValueByIndex(index);
         }
         else
         {
            // Unlike the upper bound of the parent range, this upper bound is checked here,
            // because the array may be longer or shorter than the field count only if the two are
            // out of sync.
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetValue();
         }
      }

      /// <summary>
      /// Assigns the value to the field at the specified location in the list of fields.
      /// </summary>
      /// <param name="index">the location of the field
      /// </param>
      /// <param name="value">the value
      /// </param>
      /// <exception cref="ApiFrameworkIndexOutOfBoundsException"> if the index is not valid, that is, negative or larger or equal to the number of fields.
      /// </exception>
      /// <exception cref="ApiFrameworkIllegalArgumentException"> if the value is not compatible with the type associated with the field
      /// </exception>
      public override void SetValueByIndex(int index, object value)
      {
         if (index < mParentSize)
         {
            base.SetValueByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetValue(value);
         }
      }

      /// <summary>
      /// Gets the boolean at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the boolean value
      /// </returns>
      public override bool GetBooleanByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetBooleanByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetBoolean();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the boolean value
      /// </param>
      public override void SetBooleanByIndex(int index, bool value)
      {
         if (index < mParentSize)
         {
            base.SetBooleanByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetBoolean(value);
         }
      }

      /// <summary>
      /// Gets the byte at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the byte value
      /// </returns>
      public override byte GetByteByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetByteByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetByte();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the byte value
      /// </param>
      public override void SetByteByIndex(int index, byte value)
      {
         if (index < mParentSize)
         {
            base.SetByteByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetByte(value);
         }
      }

      /// <summary>
      /// Gets the char at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the char value
      /// </returns>
      public override char GetCharByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetCharByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetChar();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the char value
      /// </param>
      public override void SetCharByIndex(int index, char value)
      {
         if (index < mParentSize)
         {
            base.SetCharByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetChar(value);
         }
      }

      /// <summary>
      /// Gets the ShortInt at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the ShortInt value
      /// </returns>
      public override short GetShortByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetShortByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetShort();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the ShortInt value
      /// </param>
      public override void SetShortByIndex(int index, short value)
      {
         if (index < mParentSize)
         {
            base.SetShortByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetShort(value);
         }
      }

      /// <summary>
      /// Gets the Int at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the Int value
      /// </returns>
      public override int GetIntByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetIntByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetInt();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the Int value
      /// </param>
      public override void SetIntByIndex(int index, int value)
      {
         if (index < mParentSize)
         {
            base.SetIntByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetInt(value);
         }
      }

      /// <summary>
      /// Gets the LongInt at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the LongInt value
      /// </returns>
      public override long GetLongByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetLongByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetLong();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the LongInt value
      /// </param>
      public override void SetLongByIndex(int index, long value)
      {
         if (index < mParentSize)
         {
            base.SetLongByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetLong(value);
         }
      }

      /// <summary>
      /// Gets the Float at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the Float value
      /// </returns>
      public override float GetFloatByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetFloatByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetFloat();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the Float value
      /// </param>
      public override void SetFloatByIndex(int index, float value)
      {
         if (index < mParentSize)
         {
            base.SetFloatByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetFloat(value);
         }
      }

      /// <summary>
      /// Gets the Double at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <returns> the Double value
      /// </returns>
      public override double GetDoubleByIndex(int index)
      {
         if (index < mParentSize)
         {
            return base.GetDoubleByIndex(index);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            return mExtensionFields[index - mParentSize].GetDouble();
         }
      }

      /// <summary>
      /// Sets a new value at the specified index position.
      /// </summary>
      /// <param name="index"> the index of the field
      /// </param>
      /// <param name="value"> the Double value
      /// </param>
      public override void SetDoubleByIndex(int index, double value)
      {
         if (index < mParentSize)
         {
            base.SetDoubleByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetDouble(value);
         }
      }

      /// <summary>
      /// Follows the same parent/extension split as the public setters.
      /// </summary>
      protected override void SetApiEnumByIndex(int index, ApiEnum value)
      {
         if (index < mParentSize)
         {
            base.SetApiEnumByIndex(index, value);
         }
         else
         {
            if (index >= mSize)
            {
               throw NVNamedValues.IndexOutOfBounds(index);
            }
            mExtensionFields[index - mParentSize].SetApiEnum(value);
         }
      }

      #endregion

      /// <summary>
      /// Clones this instance.
      /// </summary>
      /// <returns> a copy of this instance
      /// </returns>
      public override object Clone()
      {
         // base.Clone copies fields without duplicating them, so the TypeInfo, the index table and
         // the value array are each replaced below. Otherwise adding a field to the clone would
         // alter the original.
         NVLocationSearchEx clone = (NVLocationSearchEx)base.Clone();
         clone.CloneTypeInfo();
         clone.mIndexes = (Hashtable)clone.mIndexes.Clone();
         // The length is taken from this instance, which equals the clone's length before the
         // array is replaced.
         int noAddedFields = mExtensionFields.GetLength(0);
         clone.mExtensionFields = new NVNamedValues.AnyValue[noAddedFields];
         for (int i = 0; i < noAddedFields; i++)
         {
            clone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
         }
         return clone;
      }

      #region Serialization

      /// <summary>
      /// Extension values are written under their field names, after the parent's fields, so their
      /// order does not affect reading them back.
      /// </summary>
      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void SerializeFields(SerializationInfo info, StreamingContext context)
      {
         base.SerializeFields(info, context);

         for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
         {
            mExtensionFields[i - mParentSize].Serialize(info, context, ((FieldDescription)TypeInfo.Fields[i]).Name);
         }
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void DeserializeFields(SerializationInfo info, StreamingContext context)
      {
         // Deserialization may arrive with no extension array, or one too small for the
         // deserialized TypeInfo; either case rebuilds the array with default values.
         if (mExtensionFields == null ||
            mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
         {
            // Starting at mParentSize leaves the parent names out of mIndexes. A freshly
            // deserialized instance may therefore resolve only extension names through this table.
            CreateExtensionFields(mParentSize);
         }

         // This must be set before the loop and before any by-index access, so that new extension
         // indexes pass the bounds check.
         mSize = TypeInfo.Fields.Count;

         base.DeserializeFields(info, context);
         for (int i = mParentSize; i < mSize; i++)
         {
            mExtensionFields[i - mParentSize].Deserialize(info, context, ((FieldDescription)TypeInfo.Fields[i]).Name);
         }
      }


      #endregion

      #region Adding of fields

      /// <summary>
      /// Adds an additional field of the specified type as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="type">the type of the new field
      /// </param>
      /// <param name="value">the value set to the new created field. May be <code>null</code>
      /// if type has <code>isNullable</code> set.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, TypeInfo type, object value)
      {
         // Nullability is taken from the type itself, so a value of null is accepted only when
         // type.IsNullable is true.
         AddField(new FieldDescription(name, type, type.IsNullable), value);
      }

      /// <summary>
      /// Adds an additional field of the specified type as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="description">the desription of the new field
      /// </param>
      /// <param name="value">the value set to the new created field. May be <code>null</code>
      /// if type has <code>isNullable</code> set.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(FieldDescription description, object value)
      {

         // The field is added before the value is validated, so a rejected value still leaves the
         // new field in place with its default value.
         int index = AddField(description);

         SetValueByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional boolean field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, bool value)
      {
         // Typed overloads always create non-nullable fields.
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
         SetBooleanByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional byte field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, byte value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
         SetByteByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional char field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, char value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
         SetCharByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional Short field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, short value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
         SetShortByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional Int field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, int value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
         SetIntByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional Long field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, long value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
         SetLongByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional Float field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, float value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
         SetFloatByIndex(index, value);
      }

      /// <summary>
      /// Adds an additional Double field as the last field of this
      /// instance and provides it with the specified value.
      /// </summary>
      /// <param name="name">the name of the new field
      /// </param>
      /// <param name="value">the value set to the new created field.
      /// </param>
      /// <exception cref="ApiFrameworkIllegalArgExcArgumentException">if a field with given name already exists
      /// </exception>
      public void AddField(Identifier name, double value)
      {
         int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
         SetDoubleByIndex(index, value);
      }

      #endregion

      /// <summary>
      /// These are declared after mDefaultTypeInfo, but static initializers run in textual order,
      /// so mParentSize is still 0 while mDefaultTypeInfo is being initialized. Only instance code
      /// reads it, which runs after all statics are set.
      /// </summary>
      private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationSearch));
      private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
   }
}

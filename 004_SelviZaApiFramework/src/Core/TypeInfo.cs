using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Core.Utilities;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// <br>This class defines a compound data type composed of multiple named fields</br>
    /// <br>Library Users: This class should be considered read-only and must not be
    /// created or modified.</br>
    /// </summary>
    [Serializable]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.TypeInfo", TypeCategory.TypeInfo, null)]
    public sealed class TypeInfo : IVisitorCloneable, System.ICloneable, IEquatable<TypeInfo>, ISerializable
    {
        /**
         * The truncation name of the data type.
         */
        string mTypeName;

        /**
         * The type category of the data type. This value should match the TemplateType member for parameterized types.
         */
        TypeCategory mTypeCategory;

        /**
         * The template of the type when the type is a parameterized type.
		 */
        TemplateType mTemplate;

		/**
         * The parameter type when the type is a parameterized type.
         */
        TypeInfo mParameter;

        /**
         * The .NET type underlying this data type.
         */
        [NonSerialized]
        Type mDotNetType;

        /**
         * The length of an array or list, when the type is an array or list. Otherwise ignored.
         */
        int? mLength;

        /**
         * The maximum value of an enumeration or enumerated list. Otherwise ignored.
         */
        int? mMaxValue;

        /**
         * The fields that comprise composite types.
         */
        IList<FieldDescription> mFields;

        /**
         * The truncation names of all data types that make up the data type if it is composite, as a semi-colon delimited string.
         */
        string mTruncationTypes;

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("typeName", mTypeName);
            info.AddValue("typeCategory", mTypeCategory);
            info.AddValue("template", mTemplate);
            info.AddValue("parameter", mParameter);
            info.AddValue("length", mLength);
            info.AddValue("maxValue", mMaxValue);
            info.AddValue("truncationTypes", mTruncationTypes);

            // Fields are written as a plain array whatever list type holds them, so the reader can
            // always use FieldDescription[].
            FieldDescription[] fields = null;
            FieldsList fieldsList = mFields as FieldsList;
            if (fieldsList != null)
            {
                // The backing array itself is written out, with no copy, so deserialized and
                // serialized instances describe the same field order.
                fields = (FieldDescription[])fieldsList;
            }
            else if (mFields != null)
            {
                fields = new FieldDescription[mFields.Count];
                mFields.CopyTo(fields, 0);
            }
            info.AddValue("fields", fields);
        }

        [Serializable]
        private class FieldsList : IList<FieldDescription>, System.ICloneable, ITruncatable, ISerializable
        {
            IList<FieldDescription> mSource;

            public static explicit operator FieldDescription[](FieldsList list)
            {
                // The constructor only ever stores a FieldDescription[] in mSource, so this cast
                // through object hands back that same array rather than copying it.
                return (FieldDescription[])(object)list.mSource;
            }

            public FieldsList(FieldDescription[] source)
            {
                mSource = source;
            }

            public FieldDescription this[int index]
            {
                get
                {
                    return mSource[index];
                }
                set
                {
                    throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
                }
            }

            public int IndexOf(FieldDescription item)
            {
                return mSource.IndexOf(item);
            }

            public void Insert(int index, FieldDescription item)
            {
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
            }

            public void RemoveAt(int index)
            {
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
            }

            public int Count
            {
                get
                {
                    return mSource.Count;
                }
            }

            public bool IsReadOnly
            {
                get
                {
                    return true;
                }
            }

            public void Add(FieldDescription item)
            {
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
            }

            public void Clear()
            {
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
            }

            public bool Contains(FieldDescription item)
            {
                return mSource.Contains(item);
            }

            public void CopyTo(FieldDescription[] array, int arrayIndex)
            {
                mSource.CopyTo(array, arrayIndex);
            }

            public bool Remove(FieldDescription item)
            {
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
            }

            public IEnumerator<FieldDescription> GetEnumerator()
            {
                return mSource.GetEnumerator();
            }

            public virtual object Clone()
            {
                // The clone is a new collection built from these elements, so it is not bound to
                // the read-only wrapper around the array.
                return ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)), (IEnumerable)this);
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The list is serialized as a generic collection of FieldDescription, using the
                // element count and the TypeInfo for IList<FieldDescription>.
                ValueTypeCollectionSerializer serializer = new ValueTypeCollectionSerializer((IEnumerable)this,
                    this.Count, TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)));
                // SetType makes the formatter rebuild a ValueTypeCollectionSerializer, not a
                // FieldsList, so this read-only wrapper never has to be deserialized directly.
                info.SetType(typeof(ValueTypeCollectionSerializer));
                serializer.GetObjectData(info, context);
            }
        }

        private TypeInfo(SerializationInfo info, StreamingContext context)
        {
            mTypeName = info.GetString("typeName");
            mTypeCategory = (TypeCategory)info.GetValue("typeCategory", typeof(TypeCategory));
            mTemplate = (TemplateType)info.GetValue("template", typeof(TemplateType));
            mParameter = (TypeInfo)info.GetValue("parameter", typeof(TypeInfo));
            mMaxValue = (int?)info.GetValue("maxValue", typeof(int?));
            mLength = (int?)info.GetValue("length", typeof(int?));
            mTruncationTypes = info.GetString("truncationTypes");

            // A null array means the type had no fields, and mFields stays null.
            FieldDescription[] fields = (FieldDescription[])info.GetValue("fields", typeof(FieldDescription[]));
            if (fields != null)
            {
                mFields = new FieldsList(fields);
            }

            // mDotNetType is NonSerialized, so it is rebuilt here from the truncation type names;
            // this must come after mTruncationTypes is read.
            mDotNetType = TypeInfoFactory.GetDeserializedType(mTruncationTypes);
        }

		internal TypeInfo(String typeName, Type dotNetType, TypeCategory typeCategory, TemplateType template, TypeInfo parameter)
        {
            mTypeName = typeName;
            mDotNetType = dotNetType;
            mTypeCategory = typeCategory;
            mTemplate = template;
            mParameter = parameter;
        }

        /// <summary>
        /// Get the index of a field by its name. If the named field is not in the type, -1 is returned.
        /// If the type is not extended named values, then an index between 0 and the number of fields is returned
        /// if the named field is in the type.  If the type is extended named values, then the index of the field
        /// is returned as if the fields were contenated into one list??for example, if <code>Partial(Dipole)</code> defines
        /// fields <code>'X', 'Y', 'Z', 'Position'</code>, and <code>MotionLinked(...)</code> defines fields
        /// <code>'X', 'Y', 'Z', 'Position', 'Velocity'</code>, then <code>MotionLinked(...).GetIndex('Position')</code>
        /// returns 3, and <code>MotionLinked(...).GetIndex('Velocity')</code> returns 4.
        ///</summary>
        public int GetIndexOfName(Identifier name)
        {
            // Fields must be non-null here. The index is the position in this one flat list, which
            // already holds any inherited fields.
            for (int i = 0; i < this.Fields.Count; ++i)
            {
                if (Fields[i].Name.Equals(name))
                    return i;
            }

            return -1;
        }

        /// <summary>
        /// Get the name of the field whose index is specified.
        /// <seealso cref="TypeInfo.GetIndexOfName">TypeInfo.GetIndexOfName</seealso>
        ///</summary>
        public Identifier GetNameOfIndex(int index)
        {
            // A bad index throws rather than returning null.
            if (index < 0 || index >= Fields.Count)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("index");
            }
            return Fields[index].Name;
        }

		public Type DotNetType
        {
            get
            {
                return mDotNetType;
            }
        }

        public string TypeName
        {
            get
            {
                return mTypeName;
            }
        }

        public int? Length
        {
            get
            {
                return mLength;
            }
            set
            {
                mLength = value;
            }
        }
        
        public int? MaxValue
        {
            get
            {
                return mMaxValue;
            }
            set
            {
                mMaxValue = value;
            }
        }


        public TemplateType Template
        {
            get
            {
                return mTemplate;
            }
        }

        public TypeInfo Parameter
        {
            get
            {
                return mParameter;
            }
            set
            {
                mParameter = value;
            }
        }

		public TypeCategory TypeCategory
        {
            get
            {
                return mTypeCategory;
            }
        }

        public IList<FieldDescription> Fields
        {
            get
            {
                return mFields;
            }
            set
            {
                mFields = value;
            }
        }

        public String TruncationTypes
        {
            get
            {
                return mTruncationTypes;
            }
        }

        /// <summary>
        /// Gets whether a type is nullable as when a property can have the nil value, or not.
        /// </summary>
        public bool IsNullable
        {
            get
            {
                // Only these four categories are never nullable; every other category, including
                // the template kinds, allows nil.
                return ((this.TypeCategory != TypeCategory.Unknown) &&
						(this.TypeCategory != TypeCategory.Enumeration) &&
						(this.TypeCategory != TypeCategory.NamedValues) &&
						(this.TypeCategory != TypeCategory.AnyProperty));
            }
        }

        /// <summary>
        /// Gets whether or not the type is extended named values.
        /// </summary>
        public bool IsExtendedNamedValues
        {
            get
            {
                return (DotNetType.GetCustomAttributes(typeof(ExtendedNamedValuesAttribute), true).Length != 0);
            }
        }

        /// <summary>
        /// Gets whether or not the type is composed entirely of primitive types
        /// </summary>
        public bool IsPrimitiveNamedValues
        {
            get
            {
                return ((this.TypeCategory == TypeCategory.NamedValues) &&
                        (typeof(NVPrimitiveNamedValues).IsAssignableFrom(DotNetType)));
            }
        }
        
        /// <summary>
        /// Gets whether or not the type is a values list of primitive types
        /// </summary>
        public bool IsValuesListOfPrimitives
        {
            get
            {
                // With the ValuesList template, Parameter must be non-null, or this throws.
                return Template == TemplateType.ValuesList && Parameter.TypeCategory == TypeCategory.Primitive;
            }
        } 

        /// <summary>
        /// Gets whether or not the type corresponds to a valid property type
        /// </summary>
        public bool IsValidPropertyType
        {
            get
            {
                bool valid = false;
                if(this.TypeCategory == TypeCategory.Unknown)
                {
                    valid = true;
                }

                else if(this.TypeCategory == TypeCategory.Enumeration &&
                           MaxValue != null &&
                           MaxValue >= 0)
                {
                    valid = true;
                }

                else if(this.TypeCategory == TypeCategory.AnyProperty &&
                        Parameter != null &&
                        Parameter.TypeCategory!=TypeCategory.AnyProperty &&
                        Parameter.IsValidPropertyType)
                {
                    valid = true;
                }

                else if(IsValuesListOfPrimitives &&
                        Length != null &&
                        Length >= 0)
                {
                    valid = true;
                }
                
                else if(IsPrimitiveNamedValues &&
                        Fields!=null)
                {
                    valid = true;
                    // Duplicate field names make primitive named values invalid as a property
                    // type.
                    Hashtable nameSet = new Hashtable();
                    foreach(FieldDescription d in Fields)
                    {
                        // Each field must itself be a valid property type and must not be
                        // nullable.
                        valid = d.Type.IsValidPropertyType &&
                                !d.IsNullable &&
                                !nameSet.ContainsKey(d.Name);
                        if(!valid) break;
                        nameSet[d.Name] = d.Name;
                    }
                }
                return valid;
            }
        }

        /// <summary>
        /// Get the number of bytes required to represent each value or each uniform value list or to represent each field of primitive named values that is packed with byte packing for communications using the Value Binary Protocol.   
        /// <p>For a type of primitive, this is the number of bytes one value occupies.</p>
        /// <p> For an enumeration, this is the same as the number of bytes one field in an integer list.</p> 
        /// <p> For AnyProperty, this is the number of bytes of the carried value.</p>
        /// <p> For a ValueTypeCollection, this is the number of bytes occupied by the list, which is the number of bytes of the element type times the length of the list.</p>
        /// <p>For PrimitiveNamedValues, this is the total number of bytes occupied by all the fields, but <b>not</b> including the null indicator bits byte prefix required by fields that are NillableProperties </p>
        /// <p>For a Uniform list , it is the number of bytes equivalent to the total number of bytes in the list, a product of the element size and the length.</p>
        /// </summary>
        public int GetBytePackingSize()
        {
            int size = 0;

            // Uniform lists need only a non-negative Length and skip the full property-type check.
            if(Template == TemplateType.UniformValuesList)
            {
                if(Length==null || Length < 0)
                    throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.BadUniformListLength);
            }
            else if(!IsValidPropertyType)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotCompletePropertyType);
            }

            // Unknown is the primitive category. A .NET type not in this list falls through and
            // leaves size at 0.
            if(this.TypeCategory == TypeCategory.Unknown)
            {
                Type t = DotNetType;
               
                if( t.Equals(typeof(bool)))
                    size =  1;
               
                else if( t.Equals(typeof(char)))
                    size =  2;
               
                else if( t.Equals(typeof(byte)))
                    size =  1;
               
                else if( t.Equals(typeof(short)))
                    size =  2;
                
                else if( t.Equals(typeof(int)))
                    size =  4;
                
                else if( t.Equals(typeof(long)))
                    size =  8;
                
                else if( t.Equals(typeof(float)))
                    size =  4;
                
                else if( t.Equals(typeof(double)))
                    size =  8;

            }

            else if(this.TypeCategory == TypeCategory.Enumeration)
            {
                // Enumerations pack as one 4-byte integer, whatever MaxValue is.
                size = 4;
            }
            else if(this.TypeCategory == TypeCategory.AnyProperty)
            {
                size = Parameter.GetBytePackingSize();
            }
            else if(this.TypeCategory == TypeCategory.ValueTypeCollection)
            {
                // Size is the element size times Length; for example, 3 int elements take 3 * 4 =
                // 12 bytes.
                size = (int) Length * Parameter.GetBytePackingSize();
            }
            else if(IsPrimitiveNamedValues)
            {
                size = 0;
                // Fields are packed back to back with no padding, so the total is the plain sum;
                // an int, a double and a bool take 4 + 8 + 1 = 13 bytes.
                foreach(FieldDescription f in this.Fields)
                {
                    size+=f.Type.GetBytePackingSize();
                }
            }
            else if(Template == TemplateType.UniformValuesList)
            {
                size = (int) Length * Parameter.GetBytePackingSize();
            }
                
            return size;
        }

        
        /// <summary>
        /// Get the the byte offset of the field indexed by the index passed relative to the actual 
        /// start of the byte array when packed with byte packing for communications using the Value Binary Protocol.  
        /// <p> Note that the null indicator bits byte  required to indicate one or more field values in the byte array are nil is not factored into the offset returned.</p>
        /// </summary>
        public int GetBytePackingOffsetByIndex(int index)
        {
            if(!IsPrimitiveNamedValues)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotPrimitiveNamedValues);
            }
            else if(!IsValidPropertyType)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotCompletePropertyType);
            }
            if(index < 0 || index >= Fields.Count)
            {
                throw SyroNo<IndexOutOfBoundsException>.ConstructFromResource(StringTable.NoFieldWithIndex, index);
            }
            
            int offset = 0;
            // The offset is the sum of the sizes of all earlier fields; for fields of int, double,
            // bool, index 2 is at 4 + 8 = 12.
            for(int i = 0; i < index; i++)
            {
                offset += Fields[i].Type.GetBytePackingSize();
            }
            
            return offset;
        }
        
        /// <summary>
        /// Get the the byte offset of the  field specified by the name passed  relative to the actual 
        /// start of the byte array when packed with byte packing for communications using the Value Binary Protocol.
        /// <p> Note that the null indicator bits byte  required to indicate one or more field values in the byte array are nil is not factored into the offset returned.</p> 
        /// </summary>
        public int GetBytePackingOffsetByName(Identifier name)
        {
            if(!IsPrimitiveNamedValues)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotPrimitiveNamedValues);
            }
            if(!IsValidPropertyType)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotCompletePropertyType);
            }

            int offset = 0;
            bool found = false;
            // The first field with a matching name wins; IsValidPropertyType has already ruled out
            // duplicate names.
            foreach(FieldDescription f in Fields)
            {
                if(f.Name.Equals(name))
                {
                    found = true;
                    break;
                }
                else
                {
                    offset+=f.Type.GetBytePackingSize();
                }
            }
            if(!found)
            {
                throw SyroNo<NoSuchIdentifierException>.ConstructFromResource(StringTable.NoFieldWithName, name);
            }
            return offset;
        }
        
        /// <summary>
        /// Get the number of bytes that would be contained in a byte array  when packed with byte packing for communications using the Value Binary Protocol, containing inclusive consecutive, in ascending order, field values. 
        /// <p><b>Note</b> that the null indicator bits byte  required to indicate one or more field values in the byte array are nil, whose start&lt;=index&lt;=end is not factored into the length returned.</p>
        /// </summary>
        public int GetBytePackingSizeOfFields(int start, int end)
        {

            if(!IsPrimitiveNamedValues)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotPrimitiveNamedValues);
            }
            else if(!IsValidPropertyType)
            {
                throw SyroNo<OperationNotDefinedException>.ConstructFromResource(StringTable.TypeNotCompletePropertyType);
            }
            else if(start < 0 || start >= Fields.Count)
            {
                throw SyroNo<IndexOutOfBoundsException>.ConstructFromResource(StringTable.NoFieldWithIndex, start);
            }
            else if(end < 0 || end >= Fields.Count)
            {
                throw SyroNo<IndexOutOfBoundsException>.ConstructFromResource(StringTable.NoFieldWithIndex, end);
            }
            else if(end < start)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.EndIndexLessThanStartIndex);
            }

            int size = 0;
            
            // Both ends are included, so start equal to end gives the size of a single field.
            for(int i = start; i <= end; i++)
            {
                size += Fields[i].Type.GetBytePackingSize();
            }
            return size;
        }

        internal void SetTruncationTypes(String value)
        {
            mTruncationTypes = value;
        }

        /// <summary>
        /// These are reference copies, so the clone shares the field list and parameter with orig.
        /// </summary>
        internal void FinishShallowClone(TypeInfo orig)
        {
            Fields     = orig.Fields;
            Parameter  = orig.Parameter;
            Length     = orig.Length;
            SetTruncationTypes(orig.TruncationTypes);
        }

        internal TypeInfo ShallowClone()
        {
            // This copy is shallow: the field list and the parameter stay shared with the source.
            return (TypeInfo)MemberwiseClone();
        }

        public override bool Equals(Object obj)
        {
            return Equals(obj, null);
        }

        public  bool Equals(TypeInfo other)
        {
            return Equals(other, null);
        }

        internal bool Equals(Object other, ComparisonVisitor compared)
        {
            return Equals(other as TypeInfo, compared);
        }

        internal bool Equals(TypeInfo other, ComparisonVisitor compared)
        {
            if (other == null)
                return false;

            if (object.ReferenceEquals(other, this))
                return true;

            // Just check a few quick data members that should never be nested.
            if (!(mLength == other.mLength))
                return false;
            if (!(mMaxValue == other.mMaxValue))
                return false;
            // mTypeName must be non-null on this instance, or this throws.
            if (!mTypeName.Equals(other.mTypeName))
                return false;

            // Check nested data members in order from simplest to most complex.
            if (mParameter != null)
            {
                if (!mParameter.Equals(other.mParameter, compared))
                    return false;
            }
            else if (other.mParameter != null)
                return false;

            // The same list instance, or both null, means the fields match; the scalar checks
            // above have already passed.
            if (object.ReferenceEquals(mFields, other.mFields))
                return true;
            // A pair already under comparison higher in a recursive type is taken as equal, which
            // ends cycles through parameters or fields.
            if ((compared != null) && compared.IsKnownPair(this, other))
                return true;
            if ((mFields != null) && (other.mFields != null))
            {
                if (mFields.Count != other.mFields.Count)
                    return false;

                if (compared == null)
                {
                    compared = new ComparisonVisitor();
                    // The top-level pair is recorded before fields are compared, so a field whose
                    // type points back to this type ends instead of recursing forever.
                    compared.IsKnownPair(this, other);
                }
                // Field lists shared by several types are compared only once per visitor.
                if (compared.IsKnownPair(mFields, other.mFields))
                    return true;

                using (IEnumerator<FieldDescription> item = mFields.GetEnumerator())
                using (IEnumerator<FieldDescription> item2 = other.mFields.GetEnumerator())
                {
                    while (item.MoveNext())
                    {
                        // Both lists have the same count, checked above, so the second enumerator
                        // always has an element whenever the first does.
                        item2.MoveNext();
                        FieldDescription value = item.Current;
                        FieldDescription value2 = item2.Current;
                        if (!value.Equals(value2, compared))
                            return false;
                    }
                }
            }
            else
                return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Only fields that Equals also compares go into the hash, so equal types hash alike.
            // For example, a Length of 3 and no MaxValue adds 3 - 100301 to the name's hash.
            int hash = mTypeName.GetHashCode() +
                       ((mLength != null) ?  mLength.Value    : 100000) +
                       ((mMaxValue != null) ?  mMaxValue.Value : -100301);
            if(mParameter != null)
            {
                // Only the parameter's own name, length and maximum are used, not its fields, so
                // hashing does not recurse into nested or cyclic types.
                hash += mParameter.TypeName.GetHashCode();
                hash += ((mParameter.mLength != null)  ? mParameter.mLength.Value  : -1000);
                hash += ((mParameter.mMaxValue != null)? mParameter.mMaxValue.Value: -10301);
                
            }else
            {
                // This subtraction keeps types without a parameter apart from those whose
                // parameter adds nothing.
                hash-=123;
            }
            if(mFields != null)
            {
                foreach(FieldDescription fd in mFields)
                {
                    hash+=fd.GetHashCode();
                }
            }
            return hash;
        }

        public object Clone()
        {
            return Clone(null);
        }

        public void AddField(FieldDescription field)
        {
            if (field == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("field");
            // Only types whose .NET type has ExtendedNamedValuesAttribute can grow; this needs
            // DotNetType to be non-null.
            if (!IsExtendedNamedValues)
                throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.NotExtendable);

            // A new list is built, never mutated in place, so shared lists and read-only
            // FieldsList instances are left as they are.
            IList<FieldDescription> newFields = new List<FieldDescription>();
            for (int i = 0; i < mFields.Count; ++i)
            {
                FieldDescription fieldDescription = mFields[i];
                // A duplicate name throws before mFields is replaced, so a failed add leaves the
                // type unchanged.
                if (fieldDescription.Name.Equals(field.Name))
                    throw SyroNo<NameExistsException>.ConstructFromResource(StringTable.NameExists, field.Name.ToString());
                newFields.Add(fieldDescription);
            }
            newFields.Add(field);
            mFields = newFields;
        }

        public void AddField(Identifier name, TypeInfo type, bool isNullable)
        {
            if (name == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("name");
            if (type == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");
            AddField(new FieldDescription(name, type, isNullable));
        }

        public void AddField(Identifier name, TypeInfo type)
        {
            if (type == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");
            // Nullability is taken from the field type, so primitive fields come out as not
            // nullable.
            AddField(new FieldDescription(name, type, type.IsNullable));
        }

        public void AddBooleanField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Boolean)));
        }

        public void AddByteField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Byte)));
        }

        public void AddCharField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Char)));
        }

        public void AddShortField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Int16)));
        }

        public void AddIntField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Int32)));
        }

        public void AddLongField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Int64)));
        }
        
        public void AddFloatField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Single)));
        }

        public void AddDoubleField(Identifier name)
        {
            AddField(name, TypeInfoFactory.GetTypeInfo(typeof(Double)));
        }

        internal object Clone(CopyVisitor cloned)
        {
            TypeInfo typeInfo = null;
            if (cloned == null)
                cloned = new CopyVisitor();
            else
                typeInfo = (TypeInfo)cloned.GetKnownCopy(this);
            if (typeInfo == null)
            {
                // The copy is registered before the parameter and fields are cloned, so a cycle
                // that reaches this type again gets this copy instead of recursing.
                typeInfo = (TypeInfo)MemberwiseClone();
                cloned.SetKnownCopy(this, typeInfo);
                if (mParameter != null)
                    typeInfo.mParameter = (TypeInfo)mParameter.Clone(cloned);
                if (mFields != null)
                {
                    // A field list shared by several types is cloned once and then shared the same
                    // way in the copy.
                    object obj = cloned.GetKnownCopy(mFields);
                    if (obj != null)
                        typeInfo.mFields = (IList<FieldDescription>)obj;

                    else
                    {
                        // The new list is registered before the fields are cloned, so fields that
                        // refer back to it find the copy.
                        typeInfo.mFields = (IList<FieldDescription>)
                            ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(IList<FieldDescription>)), mFields.Count);
                        cloned.SetKnownCopy(mFields, typeInfo.mFields);
                        foreach (FieldDescription field in mFields)
                        {
                            typeInfo.mFields.Add((FieldDescription)field.Clone(cloned));
                        }
                    }
                }
            }
            return typeInfo;
        }

        object IVisitorCloneable.Clone(CopyVisitor cloned)
        {
            return Clone(cloned);
        }

        bool IVisitorCloneable.Equals(Object other, ComparisonVisitor compared)
        {
            return Equals(other, compared);
        }
    }
}

/*
 * Creates NVNamedValues objects from a TypeInfo by reflection and fills primitive named values
 * with default field contents. The public CreateNamedValues calls the class's constructor taking a
 * TypeInfo. The internal overload calls a parameterless constructor and then SetTypeInfo.
 * CreateDefaultPrimitiveNamedValues validates the type, creates the object and walks its fields by
 * index. FillDefaultField leaves primitive fields as constructed and sets enumerations to 0. It
 * recurses into nested named values, creates any-properties for their parameter type, and fills
 * fixed-length primitive value lists with zero entries. Any other field type throws
 * IllegalArgumentException naming the field index.
 */
using System;
using System.Collections.Generic;
using SelviZa.Exceptions;
using T = SelviZa.ApiFramework.Core.NVNamedValues.AnyValue;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
	/// Provides methods for the easy creation of NVNamedValues object.
    /// </summary>
    public static class NamedValuesBuilder
    {
        /// <summary>
        /// Signature for GetConstructor, matching only a constructor with exactly one TypeInfo
        /// parameter.
        /// </summary>
        private static readonly Type[] mTypeInfoParams = new Type[] { typeof(TypeInfo) };
        private static readonly Type[] mEmptyParams = new Type[] { };
        /// <summary>
        /// Empty argument array for invoking the parameterless constructor.
        /// </summary>
        private static readonly object[] mEmptyArgs = new Type[] { };
        /// <summary>
        /// Defaults written into primitive value lists; each is the zero value of its type.
        /// </summary>
        private static readonly bool _DefaultBool = false;
        private static readonly char _DefaultChar = '\0';
        private static readonly byte _DefaultByte = 0;
        private static readonly short _DefaultShort = 0;
        private static readonly int _DefaultInt = 0;
        private static readonly long _DefaultLong = 0L;
        private static readonly float _DefaultFloat = 0f;
        private static readonly double _DefaultDouble = 0d;

        public static NVNamedValues CreateNamedValues(TypeInfo type)
        {
            if (type == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");
            }
            // Only NamedValues types are accepted; other categories throw with the type name.
            if (type.TypeCategory != TypeCategory.NamedValues)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.TypeMustBeNamedValues, type.TypeName);
            }
            object[] args = new object[] { type };

            // The type's .NET class must declare a public constructor taking one TypeInfo;
            // GetConstructor returns null otherwise.
            System.Reflection.ConstructorInfo ci = type.DotNetType.GetConstructor(mTypeInfoParams);
            // The constructed object must derive from NVNamedValues, or the cast throws
            // InvalidCastException.
            NVNamedValues namedValues = (NVNamedValues)ci.Invoke(args);

            return namedValues;
        }

        public static NVPrimitiveNamedValues CreateDefaultPrimitiveNamedValues(TypeInfo type)
        {
            if (type == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");
            }
            if (!type.IsPrimitiveNamedValues)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.TypeMustBePrimitiveNamedValues, type.TypeName);
            }
            // Both checks run before anything is built, so an invalid type never yields a
            // half-filled object.
            if (!type.IsValidPropertyType)
            {
                throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.TypeNotCompletePropertyType);
            }
            NVPrimitiveNamedValues primitive = (NVPrimitiveNamedValues)CreateNamedValues(type);
            int count = type.Fields.Count;

            // Fields are filled by position; the same index addresses the field and appears in
            // error messages.
            for (int i = 0; i < count; ++i)
            {
                FillDefaultField(primitive, type.Fields[i], i);
            }
            return primitive;
        }

        /// <summary>
        /// Unlike the public overload, this one checks nothing and needs a parameterless
        /// constructor; the TypeInfo is attached afterwards through SetTypeInfo.
        /// </summary>
        internal static NVNamedValues CreateNamedValues(TypeInfo type, Type dotNetType)
        {
            System.Reflection.ConstructorInfo ci = dotNetType.GetConstructor(mEmptyParams);
            NVNamedValues namedValues = (NVNamedValues)ci.Invoke(mEmptyArgs);

            namedValues.SetTypeInfo(type);
            return namedValues;
        }

        private static void FillDefaultField(NVPrimitiveNamedValues template, FieldDescription field, int index)
        {
            switch (field.Type.TypeCategory)
            {
                // Primitive fields are not written and keep whatever the constructor set.
                case TypeCategory.Primitive:
                    break;

                case TypeCategory.Enumeration:
                    // Enumerations get integer 0 whether or not 0 is one of their defined values.
                    template.SetIntByIndex(index, _DefaultInt);
                    break;

                case TypeCategory.NamedValues:
                    // Recursion validates and fills nested types the same way; a bad nested field
                    // throws with its index within the nested type.
                    template.SetValueByIndex(index, CreateDefaultPrimitiveNamedValues(field.Type));
                    break;

                case TypeCategory.AnyProperty:
                    template.SetValueByIndex(index, AnyPropertyBuilder.CreateAnyProperty(field.Type.Parameter));
                    break;

                case TypeCategory.ValueTypeCollection:
                    // Only ValuesList templates with a primitive element type get defaults; any
                    // other collection throws below.
                    if (field.Type.Template == TemplateType.ValuesList && field.Type.Parameter.TypeCategory == TypeCategory.Primitive)
                    {
                        Type type = field.Type.Parameter.DotNetType;
                        // The type's fixed length sets the entry count; for example, length 4 with
                        // int elements gives a list of four zeros.
                        int count = field.Type.Length.Value;
                        System.Collections.IEnumerable collection = ValueTypeCollectionBuilder.CreateCollection(field.Type, count);
                        // Shared loop counter for all eight element-type branches.
                        int j;

                        if (type.Equals(typeof(bool)))
                        {
                            // The cast relies on CreateCollection having built a list of this
                            // element type for the field type.
                            IList<bool> vector = (IList<bool>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultBool);
                            }
                        }
                        else if (type.Equals(typeof(char)))
                        {
                            IList<char> vector = (IList<char>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultChar);
                            }
                        }
                        else if (type.Equals(typeof(byte)))
                        {
                            IList<byte> vector = (IList<byte>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultByte);
                            }
                        }
                        else if (type.Equals(typeof(short)))
                        {
                            IList<short> vector = (IList<short>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultShort);
                            }
                        }
                        else if (type.Equals(typeof(int)))
                        {
                            IList<int> vector = (IList<int>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultInt);
                            }
                        }
                        else if (type.Equals(typeof(long)))
                        {
                            IList<long> vector = (IList<long>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultLong);
                            }
                        }
                        else if (type.Equals(typeof(float)))
                        {
                            IList<float> vector = (IList<float>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultFloat);
                            }
                        }
                        else if (type.Equals(typeof(double)))
                        {
                            IList<double> vector = (IList<double>)collection;

                            for (j = 0; j < count; j++)
                            {
                                vector.Add(_DefaultDouble);
                            }
                        }
                        // A primitive element type outside the eight branches is stored as an
                        // empty collection, not rejected.
                        template.SetValueByIndex(index, collection);
                    }
                    else
                    {
                        // The error carries the field index, not the field name.
                        throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalPrimitiveNamedValuesFieldType, index);
                    }
                    break;
                default:
                    // Any category without a branch above, including unknown ones, is rejected.
                    throw SyroNo<IllegalArgumentException>.ConstructFromResource(StringTable.IllegalPrimitiveNamedValuesFieldType, index);
            }
        }
    }
}

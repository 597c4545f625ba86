/*
 * Supports value types built on NVNamedValues by working field by field from TypeInfo.Fields,
 * where each field's TypeCategory picks how it is compared, hashed, held or converted.
 * EqualsFields and HashFields walk the same categories, so values that compare equal also add the
 * same amounts to the hash. The CreateAnyValue overloads build a typed holder for one field, using
 * reflection to close open generic holder types. CheckAssignability and Convert gate values coming
 * into a field. They share one table of widening rules, which the static constructor fills once
 * and nothing changes afterwards.
 */
using System;
using System.Reflection;
using System.Collections;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// NamedValuesMethods cache of method invocations
	/// </summary>
	internal static class NamedValuesMethods
	{
		/// <summary>
		/// Holds the one-argument constructor signature (a single TypeInfo) that the generic
		/// AnyValue holders are looked up by in the private CreateAnyValue.
		/// </summary>
		private static readonly Type[] _TypeInfoArg;
		/// <summary>
		/// Maps a target .NET type to an inner Hashtable whose keys are the runtime types allowed
		/// to be assigned to it; the stored values are always true and only the keys are tested,
		/// through ContainsKey.
		/// </summary>
		private static readonly Hashtable _AssignableTo;

		#region Construction

		/// <summary>
		/// Static construction
		/// </summary>
		static NamedValuesMethods()
		{
			// Built once here so each reflective constructor lookup reuses the same array.
			_TypeInfoArg = new Type[] { typeof(TypeInfo) };

			//
			// table used to embody common casting rules (in C# source, but applicable across languages)
			//
			_AssignableTo = new Hashtable();

			// bool <- bool
			Hashtable temp = new Hashtable();
			// The plain type and its nullable form share one inner table instance, so each later
			// write through temp applies to both.
			_AssignableTo[typeof(bool)] = temp;
			_AssignableTo[typeof(bool?)] = temp;
			temp[typeof(bool)] = true;

			// byte <- byte
			temp = new Hashtable();
			_AssignableTo[typeof(byte)] = temp;
			_AssignableTo[typeof(byte?)] = temp;
			temp[typeof(byte)] = true;

			// char <- char
			temp = new Hashtable();
			// The char rule is added through a lookup in the outer table instead of temp, but the
			// lookup returns the same instance, so char and char? both accept only char.
			_AssignableTo[typeof(char)] = temp;
			_AssignableTo[typeof(char?)] = temp;
			((Hashtable)_AssignableTo[typeof(char)])[typeof(char)] = true;

			// short <- short, byte
			temp = new Hashtable();
			_AssignableTo[typeof(short)] = temp;
			_AssignableTo[typeof(short?)] = temp;
			temp[typeof(short)] = true;
			temp[typeof(byte)] = true;

			// int <- int, short, byte, enum
			temp = new Hashtable();
			_AssignableTo[typeof(int)] = temp;
			_AssignableTo[typeof(int?)] = temp;
			temp[typeof(int)] = true;
			temp[typeof(short)] = true;
			temp[typeof(byte)] = true;
			// Letting ApiEnum into an int target means an enumeration value passes
			// CheckAssignability for int, int? and the wider long target below.
			temp[typeof(ApiEnum)] = true;

			// enum <- enum
			temp = new Hashtable();
			// ApiEnum gets no nullable entry, and it accepts the small integer types as well as
			// itself.
			_AssignableTo[typeof(ApiEnum)] = temp;
			temp[typeof(int)] = true;
			temp[typeof(short)] = true;
			temp[typeof(byte)] = true;
			temp[typeof(ApiEnum)] = true;

			// long <- long, int, short, byte
			temp = new Hashtable();
			_AssignableTo[typeof(long)] = temp;
			_AssignableTo[typeof(long?)] = temp;
			temp[typeof(long)] = true;
			temp[typeof(int)] = true;
			temp[typeof(short)] = true;
			temp[typeof(byte)] = true;
			temp[typeof(ApiEnum)] = true;

			// float <- float, short, ushort, sbyte, byte
			temp = new Hashtable();
			// float accepts short, ushort, sbyte and byte but not int or long, so a boxed int
			// aimed at a float field misses the table and must pass the IsAssignableFrom test
			// later.
			_AssignableTo[typeof(float)] = temp;
			_AssignableTo[typeof(float?)] = temp;
			temp[typeof(float)] = true;
			temp[typeof(short)] = true;
			temp[typeof(ushort)] = true;
			temp[typeof(sbyte)] = true;
			temp[typeof(byte)] = true;

			// double <- double, float, int, uint, short, ushort, sbyte, byte
			temp = new Hashtable();
			// double adds int and uint to the float list but not long, so a boxed long misses the
			// table here.
			_AssignableTo[typeof(double)] = temp;
			_AssignableTo[typeof(double?)] = temp;
			temp[typeof(double)] = true;
			temp[typeof(float)] = true;
			temp[typeof(int)] = true;
			temp[typeof(uint)] = true;
			temp[typeof(short)] = true;
			temp[typeof(ushort)] = true;
			temp[typeof(sbyte)] = true;
			temp[typeof(byte)] = true;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Implementation of Equals for NamedValues derived types
		/// </summary>
		/// <param name="objectA">object-to-test #1</param>
		/// <param name="objectB">object-to-test #2</param>
		/// <returns>false if not same type, otherwise same binary representation?</returns>
		public static bool EqualsFields(NVNamedValues objectA, NVNamedValues objectB)
		{
			// A different field count means different layouts, so the result is false before any
			// value is read; neither argument is checked for null.
			if (objectA.TypeInfo.Fields.Count != objectB.TypeInfo.Fields.Count) return false;

			bool result = true;

			// The loop condition stops at the first field that leaves result false, so later
			// fields are never read.
			for (int index = 0; result && index < objectA.TypeInfo.Fields.Count; index++)
			{
				FieldDescription field = objectA.TypeInfo.Fields[index];
				// Fields are matched by position, so two types with the same fields in a different
				// order compare unequal.
				if (!field.Equals(objectB.TypeInfo.Fields[index]))
				{
					result = false;
					break;
				}

				switch (field.Type.TypeCategory)
				{
					case TypeCategory.Primitive:
						Type type = field.Type.DotNetType;
						// Only these eight primitive types are compared; any other primitive
						// leaves result unchanged, so that field counts as equal. Single and
						// Double use ==, so a NaN stored in either makes the objects unequal even
						// to themselves.
						if (type.Equals(typeof(Boolean)))
							result = (objectA.GetBooleanByIndex(index) == objectB.GetBooleanByIndex(index));
						else if (type.Equals(typeof(Char)))
							result = (objectA.GetCharByIndex(index) == objectB.GetCharByIndex(index));
						else if (type.Equals(typeof(Int16)))
							result = (objectA.GetShortByIndex(index) == objectB.GetShortByIndex(index));
						else if (type.Equals(typeof(Int32)))
							result = (objectA.GetIntByIndex(index) == objectB.GetIntByIndex(index));
						else if (type.Equals(typeof(Int64)))
							result = (objectA.GetLongByIndex(index) == objectB.GetLongByIndex(index));
						else if (type.Equals(typeof(Byte)))
							result = (objectA.GetByteByIndex(index) == objectB.GetByteByIndex(index));
						else if (type.Equals(typeof(Single)))
							result = (objectA.GetFloatByIndex(index) == objectB.GetFloatByIndex(index));
						else if (type.Equals(typeof(Double)))
							result = (objectA.GetDoubleByIndex(index) == objectB.GetDoubleByIndex(index));

						break;

					case TypeCategory.Enumeration:
						// Enumerations are read through the int getter, so two enum fields are
						// equal when their underlying integers match.
						result = (objectA.GetIntByIndex(index) == objectB.GetIntByIndex(index));
						break;

					case TypeCategory.NamedValues:
					case TypeCategory.AnyProperty:
						// These categories dereference objectA's value directly, so a null value
						// there raises NullReferenceException instead of comparing.
						result = objectA.GetValueByIndex(index).Equals(objectB.GetValueByIndex(index));
						break;

					case TypeCategory.BoxedPrimitive:
					case TypeCategory.BoxedNamedValues:
					case TypeCategory.Identifier:
					case TypeCategory.String:
					case TypeCategory.Timestamp:
						// Null handling: A non-null uses A.Equals(B); A null and B non-null gives
						// false; both null leaves result true.
						if (objectA.GetValueByIndex(index) != null)
							result = objectA.GetValueByIndex(index).Equals(objectB.GetValueByIndex(index));
						else if (objectB.GetValueByIndex(index) != null)
							result = false;

						break;

					case TypeCategory.ValueTypeCollection:
						// Collections are compared by ObjectUtilities.Equals, which also receives
						// the field's Template type information.
						result = ObjectUtilities.Equals(objectA.GetValueByIndex(index), objectB.GetValueByIndex(index), field.Type.Template);
						break;

					case TypeCategory.ValueTypeInterface:
					case TypeCategory.RemotableInterface:
					case TypeCategory.TypeInfo:
					case TypeCategory.FieldDescription:
						if (objectA.GetValueByIndex(index) != null)
							result = objectA.GetValueByIndex(index).Equals(objectB.GetValueByIndex(index));
						else if (objectB.GetValueByIndex(index) != null)
							result = false;

						break;

					case TypeCategory.PrimitiveObject:
						if (objectA.GetValueByIndex(index) != null)
							result = objectA.GetValueByIndex(index).Equals(objectB.GetValueByIndex(index));
						else if (objectB.GetValueByIndex(index) != null)
							result = false;

						break;

					case TypeCategory.Object:
						// Untyped Object fields go through ObjectUtilities.SimpleEquals, which
						// receives both values, nulls included, without a check here.
						result = ObjectUtilities.SimpleEquals(objectA.GetValueByIndex(index), objectB.GetValueByIndex(index));
						break;
				}
			}

			//
			// done
			//
			return result;
		}

		/// <summary>
		/// Implementation of GetHashCode for NamedValues derived types
		/// </summary>
		/// <param name="objectA">object-to-test</param>
		/// <returns>hash code</returns>
		public static int HashFields(NVNamedValues objectA)
		{
			// The hash is a plain sum, so field order does not change it, and overflow wraps
			// silently under C#'s default unchecked arithmetic.
			int result = 0;

			// hash out
			for (int index = 0; index < objectA.TypeInfo.Fields.Count; index++)
			{
				FieldDescription drawn = objectA.TypeInfo.Fields[index];
				// Each field description's own hash is added first, so two objects with equal
				// values but different layouts still tend to hash apart.
				result += drawn.GetHashCode();

				switch (drawn.Type.TypeCategory)
				{
					case TypeCategory.Primitive:
						Type type = drawn.Type.DotNetType;
						if (type.Equals(typeof(Boolean)))
							result += objectA.GetBooleanByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Char)))
							result += objectA.GetCharByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Int16)))
							result += objectA.GetShortByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Int32)))
							result += objectA.GetIntByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Int64)))
							result += objectA.GetLongByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Byte)))
							result += objectA.GetByteByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Single)))
							result += objectA.GetFloatByIndex(index).GetHashCode();
						else if (type.Equals(typeof(Double)))
							result += objectA.GetDoubleByIndex(index).GetHashCode();

						break;

					case TypeCategory.Enumeration:
						result += objectA.GetIntByIndex(index).GetHashCode();
						break;

					case TypeCategory.NamedValues:
					case TypeCategory.AnyProperty:
						// As in EqualsFields, these categories are dereferenced without a null
						// test.
						result += objectA.GetValueByIndex(index).GetHashCode();
						break;

					case TypeCategory.BoxedPrimitive:
					case TypeCategory.BoxedNamedValues:
					case TypeCategory.Identifier:
					case TypeCategory.String:
					case TypeCategory.Timestamp:
						// A null value adds nothing, which agrees with EqualsFields treating two
						// nulls as equal.
						if (objectA.GetValueByIndex(index) != null)
							result += objectA.GetValueByIndex(index).GetHashCode();
						break;

					case TypeCategory.ValueTypeCollection:
						// Collections are hashed by ObjectUtilities.GetHashCode so that the hash
						// follows the same rules as the ObjectUtilities.Equals comparison.
						if (objectA.GetValueByIndex(index) != null)
							result += ObjectUtilities.GetHashCode(objectA.GetValueByIndex(index));

						break;

					case TypeCategory.ValueTypeInterface:
					case TypeCategory.RemotableInterface:
					case TypeCategory.TypeInfo:
					case TypeCategory.FieldDescription:
						if (objectA.GetValueByIndex(index) != null)
							result += objectA.GetValueByIndex(index).GetHashCode();

						break;

					case TypeCategory.PrimitiveObject:
						if (objectA.GetValueByIndex(index) != null)
							result += objectA.GetValueByIndex(index).GetHashCode();

						break;

					case TypeCategory.Object:
						// Object fields also use ObjectUtilities.GetHashCode, skipping nulls.
						if (objectA.GetValueByIndex(index) != null)
							result += ObjectUtilities.GetHashCode(objectA.GetValueByIndex(index));

						break;
				}
			}

			//
			// done
			//
			return result;
		}

		/// <summary>
		/// Construct an AnyValue from a template using TypeInfo
		/// </summary>
		/// <param name="template">template for any value</param>
		/// <param name="info">target TypeInfo</param>
		/// <returns>AnyValue</returns>
		private static NVNamedValues.AnyValue CreateAnyValue(Type template, TypeInfo info)
		{
			// Closes the open generic template over info.DotNetType and invokes its TypeInfo
			// constructor; for example, AnyValueValues<> with a TypeInfo for type X yields new
			// AnyValueValues<X>(info).
			if (template == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("template");
			else if (info == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("info");

			Type actual = template.MakeGenericType(new Type[] { info.DotNetType });
			// GetConstructor returns null when the closed type has no public constructor taking
			// exactly TypeInfo; Invoke would then fail with NullReferenceException.
			ConstructorInfo constructor = actual.GetConstructor(_TypeInfoArg);
			return (NVNamedValues.AnyValue)constructor.Invoke(new object[] { info });
		}

		/// <summary>
		/// Factory to create an AnyValue-derived type from a FieldDescription
		/// </summary>
		/// <param name="field">field description</param>
		/// <returns>any value</returns>
		public static NVNamedValues.AnyValue CreateAnyValue(FieldDescription field)
		{
			// Chooses the holder class from the field's TypeCategory; the reflective path is used
			// only where the holder must be generic over the field's own .NET type.
			if (field == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("field");

			// Stays null for a category not handled below or a primitive outside the eight listed,
			// so callers can receive null.
			NVNamedValues.AnyValue result = null;

			switch (field.Type.TypeCategory)
			{
				case TypeCategory.Primitive:
					Type primitive = field.Type.DotNetType;
					if (primitive.Equals(typeof(Boolean)))
						result = new AnyValueBoolean();
					else if (primitive.Equals(typeof(Char)))
						result = new AnyValueChar();
					else if (primitive.Equals(typeof(Int16)))
						result = new AnyValueShort();
					else if (primitive.Equals(typeof(Int32)))
						result = new AnyValueInt();
					else if (primitive.Equals(typeof(Int64)))
						result = new AnyValueLong();
					else if (primitive.Equals(typeof(Byte)))
						result = new AnyValueByte();
					else if (primitive.Equals(typeof(Single)))
						result = new AnyValueFloat();
					else if (primitive.Equals(typeof(Double)))
						result = new AnyValueDouble();

					break;

				case TypeCategory.Enumeration:
					result = new AnyValueEnum();
					break;

				case TypeCategory.NamedValues:
					// NamedValues and BoxedNamedValues both use AnyValueNamedValues<> closed over
					// the field's type.
					result = CreateAnyValue(typeof(AnyValueNamedValues<>), field.Type);
					break;

				case TypeCategory.AnyProperty:
					result = new AnyValueAnyProperty(field.Type);
					break;

				case TypeCategory.BoxedPrimitive:
					// The boxed primitive is chosen by the first generic argument of the field's
					// .NET type; a non-generic type would make boxed[0] throw
					// IndexOutOfRangeException.
					Type[] boxed = field.Type.DotNetType.GetGenericArguments();
					if (boxed[0].Equals(typeof(Boolean)))
						result = new AnyValueBoxedBoolean();
					else if (boxed[0].Equals(typeof(Char)))
						result = new AnyValueBoxedChar();
					else if (boxed[0].Equals(typeof(Int16)))
						result = new AnyValueBoxedShort();
					else if (boxed[0].Equals(typeof(Int32)))
						result = new AnyValueBoxedInt();
					else if (boxed[0].Equals(typeof(Int64)))
						result = new AnyValueBoxedLong();
					else if (boxed[0].Equals(typeof(Byte)))
						result = new AnyValueBoxedByte();
					else if (boxed[0].Equals(typeof(Single)))
						result = new AnyValueBoxedFloat();
					else if (boxed[0].Equals(typeof(Double)))
						result = new AnyValueBoxedDouble();

					break;

				case TypeCategory.BoxedNamedValues:
					result = CreateAnyValue(typeof(AnyValueNamedValues<>), field.Type);
					break;

				case TypeCategory.Identifier:
					result = new AnyValueIdentifier();
					break;

				case TypeCategory.String:
					result = new AnyValueString();
					break;

				case TypeCategory.Timestamp:
					result = new AnyValueTimestamp();
					break;

				case TypeCategory.ValueTypeCollection:
					// Collections, value-type interfaces and remotable interfaces each get a
					// generic holder closed over the field's type and given its TypeInfo.
					result = CreateAnyValue(typeof(AnyValueValues<>), field.Type);
					break;

				case TypeCategory.ValueTypeInterface:
					result = CreateAnyValue(typeof(AnyValueValueTypeInterface<>), field.Type);
					break;

				case TypeCategory.RemotableInterface:
					result = CreateAnyValue(typeof(AnyValueRemotableInterface<>), field.Type);
					break;

				case TypeCategory.TypeInfo:
					result = new AnyValueTypeInfo();
					break;

				case TypeCategory.FieldDescription:
					result = new AnyValueFieldDescription();
					break;

				case TypeCategory.PrimitiveObject:
					result = new AnyValuePrimitiveObject();
					break;

				case TypeCategory.Object:
					result = new AnyValueObject();
					break;
			}

			return result;
		}

		/// <summary>
		/// Check that object may be assigned to FieldDescription
		/// </summary>
		/// <param name="field">target field</param>
		/// <param name="assignedValue">assigned value</param>
		/// <exception cref="System.NullReferenceException">type cannot be null</exception>
		/// <exception cref="SelviZa.Exceptions.InvalidCastException">conversion is not permitted</exception>
		public static void CheckAssignability(FieldDescription field, object assignedValue)
		{
			// Null is rejected, as NullReferenceException, only for Primitive and Enumeration
			// fields; every other category accepts null and returns at once.
			if (assignedValue == null)
			{
				if (field.Type.TypeCategory == TypeCategory.Primitive || field.Type.TypeCategory == TypeCategory.Enumeration)
					throw new System.NullReferenceException();

				return;
			}

			//
			// know assignment rules for primitives (also handles inheritance rules for reference types)
			//
			Hashtable conversions = (Hashtable)_AssignableTo[field.Type.DotNetType];
			// The table is searched by the value's exact runtime type, and a hit returns at once.
			// For a long field given a boxed int, int is a key and the value is accepted. For a
			// float field given a boxed int, the lookup misses. The PrimitiveObject test does not
			// apply, and float.IsAssignableFrom(int) is false, so InvalidCastException is thrown.
			// A target type missing from the table gives null conversions and goes straight to the
			// later tests.
			if (conversions != null && conversions.ContainsKey(assignedValue.GetType()))
				return;

			//
			// no assignment rule for primitive types, so ask whether compatible as primitive object
			//
			if (field.Type.TypeCategory == TypeCategory.PrimitiveObject && !ObjectUtilities.IsPrimitiveObject(assignedValue))
				throw SyroNo<SelviZa.Exceptions.InvalidCastException>.ConstructFromResource(StringTable.CannotConvertValue);

			//
			// can it be inherited from (also handles reference types like arrays, object or classes)
			//
			if (!field.Type.DotNetType.IsAssignableFrom(assignedValue.GetType()))
				throw SyroNo<SelviZa.Exceptions.InvalidCastException>.ConstructFromResource(StringTable.CannotConvertValue);
		}

		/// <summary>
		/// Convert an assigned value, if possible
		/// </summary>
		/// <param name="assignedValue">assigned value</param>
		/// <param name="field">target field</param>
		/// <returns>converted value, or original assigned value</returns>
		/// <exception cref="System.InvalidCastException">assigned value cannot be converted to target field</exception>
		public static object Convert(object assignedValue, FieldDescription field)
		{
			// Null is returned unchanged. The checks then run in order: enumeration, then
			// primitive, then boxed primitive. An enumeration field given a boxed int 3 gets new
			// ApiEnum(3). A double field given int 5 gets 5.0. A value already of the exact target
			// type passes through. ChangeType throws InvalidCastException for a value that is not
			// IConvertible and OverflowException when the value does not fit, such as int 300 into
			// byte.
			if (assignedValue == null)
				return (assignedValue);

			//
			// enumerations are coming across process boundaries as objects int into ApiEnum's
			//
			if (field.Type.TypeCategory == TypeCategory.Enumeration && !field.Type.DotNetType.Equals(assignedValue.GetType()))
				return new ApiEnum((int)System.Convert.ChangeType(assignedValue, typeof(int)));

			//
			// change to object-type, if relevant
			//
			if (field.Type.TypeCategory == TypeCategory.Primitive && !field.Type.DotNetType.Equals(assignedValue.GetType()))
				return (System.Convert.ChangeType(assignedValue, field.Type.DotNetType));

			//
			// change to boxed primitive type, if relevant
			//
			if (field.Type.TypeCategory == TypeCategory.BoxedPrimitive)
			{
				// The boxed target is the first generic argument, so a long 7 assigned to a
				// boxed-int field becomes int 7.
				Type type = field.Type.DotNetType.GetGenericArguments()[0];
				if (!type.Equals(assignedValue.GetType()))
					return System.Convert.ChangeType(assignedValue, type);
			}

			//
			// fallthrough - cannot convert non-primitive
			//
			return (assignedValue);
		}
		#endregion
	}
}

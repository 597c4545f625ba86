/*
 * Builds the exceptions used when a property value cannot be converted, and compares two
 * IAnyProperty objects by content. Equals first settles identity and null, then requires equal
 * TypeInfo, then branches on the type category. Primitives compare through the getter for their
 * .NET type, enumerations through their int value, named values through their own Equals, and
 * value-type collections through ObjectUtilities.Equals with the template. Any other category, and
 * any primitive type other than the eight listed, yields false.
 */
using System;
using SelviZa.Exceptions;
using SysExInvalidCastException = SelviZa.Exceptions.InvalidCastException;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Provides methods for some default tasks concerning AnyProperties.
    /// </summary>
    static class AnyPropertyUtilities
    {
        /// <summary>
        /// The exception is returned, not thrown, so callers write the throw statement themselves.
        /// </summary>
        public static NoSuchValueException NoSuchValue()
        {
            return SyroNo<NoSuchValueException>.ConstructFromResource(StringTable.CannotConvertProperty);
        }

        /// <summary>
        /// The alias at the top makes this the framework's InvalidCastException, not
        /// System.InvalidCastException.
        /// </summary>
        public static SysExInvalidCastException InvalidCast()
        {
            return SyroNo<SysExInvalidCastException>.ConstructFromResource(StringTable.CannotConvertPropertyValue);
        }

        //---------------------------------------------------------------------

        /// <summary>
        /// Determines whether two Any(-Type)s contain equal values.
        /// </summary>
        public static bool Equals(IAnyProperty objectA, IAnyProperty objectB)
        {
            // This also covers two null arguments, which count as equal.
            if (object.ReferenceEquals(objectA, objectB))
            {
                return true;
            }
            if (objectA == null || objectB == null)
            {
                return false;
            }
            // Unequal type infos give false even for equal numbers, so an int 5 and a long 5 are
            // not equal.
            if (objectA.TypeInfo.Equals(objectB.TypeInfo))
            {
                switch (objectA.TypeInfo.TypeCategory)
                {
                    case TypeCategory.Primitive:
                        Type type = objectA.TypeInfo.DotNetType;

                        if (type.Equals(typeof(bool)))
                        {
                            return objectA.GetBoolean() == objectB.GetBoolean();
                        }
                        if (type.Equals(typeof(char)))
                        {
                            return objectA.GetChar() == objectB.GetChar();
                        }
                        if (type.Equals(typeof(short)))
                        {
                            return objectA.GetShort() == objectB.GetShort();
                        }
                        if (type.Equals(typeof(int)))
                        {
                            return objectA.GetInt() == objectB.GetInt();
                        }
                        if (type.Equals(typeof(long)))
                        {
                            return objectA.GetLong() == objectB.GetLong();
                        }
                        if (type.Equals(typeof(byte)))
                        {
                            return objectA.GetByte() == objectB.GetByte();
                        }
                        if (type.Equals(typeof(float)))
                        {
                            // With ==, a float or double NaN never equals NaN, so two distinct
                            // properties holding NaN compare unequal.
                            return objectA.GetFloat() == objectB.GetFloat();
                        }
                        if (type.Equals(typeof(double)))
                        {
                            return objectA.GetDouble() == objectB.GetDouble();
                        }
                        break;
                    case TypeCategory.Enumeration:
                        // Enumerations compare only by their integer value.
                        return objectA.GetInt() == objectB.GetInt();

                    case TypeCategory.NamedValues:
                        return objectA.GetNamedValues().Equals(objectB.GetNamedValues());

                    case TypeCategory.ValueTypeCollection:
                        // Both types are equal here, so objectA's template describes both
                        // collections.
                        return ObjectUtilities.Equals(objectA.GetValues(), objectB.GetValues(), objectA.TypeInfo.Template);
                    default:
                        break;
                }
            }
            // Reached on a type mismatch, an unhandled category or an unlisted primitive type.
            return false;
        }
    }
}

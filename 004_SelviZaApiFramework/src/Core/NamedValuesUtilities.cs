/*
 * Static helpers that read one typed value at a position in an NVNamedValues by forwarding to its
 * matching ByIndex method, plus two factories for the exception raised when a field of an
 * unsupported type is met during serialization or deserialization. The exceptions are built from
 * StringTable messages and returned rather than thrown, so callers write the throw themselves.
 */
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    internal static class NamedValuesUtilities
    {
        public static IAnyProperty GetAnyProperty(NVNamedValues s, int index)
        {
            // The cast throws InvalidCastException if the value at the index is some other kind of
            // object; a null value passes through.
            return (IAnyProperty)s.GetValueByIndex(index);
        }
        public static bool GetBoolean(NVNamedValues s, int index)
        {
            return s.GetBooleanByIndex(index);
        }
        public static byte GetByte(NVNamedValues s, int index)
        {
            return s.GetByteByIndex(index);
        }
        public static char GetChar(NVNamedValues s, int index)
        {
            return s.GetCharByIndex(index);
        }
        public static short GetShort(NVNamedValues s, int index)
        {
            return s.GetShortByIndex(index);
        }
        public static int GetInt(NVNamedValues s, int index)
        {
            return s.GetIntByIndex(index);
        }
        public static long GetLong(NVNamedValues s, int index)
        {
            return s.GetLongByIndex(index);
        }
        public static float GetFloat(NVNamedValues s, int index)
        {
            return s.GetFloatByIndex(index);
        }
        public static double GetDouble(NVNamedValues s, int index)
        {
            return s.GetDoubleByIndex(index);
        }
        public static ApiEnum GetEnum(NVNamedValues s, int index)
        {
            // Enums are stored as their int value and wrapped in a new ApiEnum on each call.
            return new ApiEnum(s.GetIntByIndex(index));
        }

        public static InvalidFieldTypeException InvalidFieldInSerialization()
        { 
            return SyroNo<InvalidFieldTypeException>.ConstructFromResource(StringTable.InvalidFieldInSerialization);
        }

        public static InvalidFieldTypeException InvalidFieldInDeserialization()
        {
            return SyroNo<InvalidFieldTypeException>.ConstructFromResource(StringTable.InvalidFieldInDeserialization);
        }

    }

}

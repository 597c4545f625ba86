using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;

using SelviZa.PrivateUtilities;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{

/// <summary>
/// Extension to the <see cref="System.IO.BinaryReader"/> that provides the
/// functionality to read data stored in the NamedValues format.
/// </summary>
public class PrimitiveNamedValuesDeserializer : BinaryReader
{
    #region Private Fields

    /// <summary>
    /// Unicode is a 2-byte encoding, which is what we use.
    /// </summary>
    private byte[] _CharBytes = new byte[2];

    #endregion

    #region Public Constructors

    /// <summary>
    /// Constructs the named value reader.
    /// </summary>
    /// <param name="stream">The backing stream.</param>
    public PrimitiveNamedValuesDeserializer(Stream stream)
        : base(stream)
    {
    }

    public PrimitiveNamedValuesDeserializer(byte[] buffer)
         : this(buffer, 0)
    {
    }

    /// <summary>
    /// The stream is read-only and publicly visible over the bytes from offset to the end of the
    /// buffer; offset must not exceed the buffer length.
    /// </summary>
    public PrimitiveNamedValuesDeserializer(byte[] buffer, int offset)
        : this(
            new MemoryStream(buffer, offset, buffer.GetLength(0) - offset, false, true)
        )
    {
     }
    #endregion


#region Protected Methods


    /// <summary>
    /// This is called whenever the method <see
    /// cref="Read(NVPrimitiveNamedValues)"/> is called, so it can be used to track the
    /// runtime type of the object.
    /// </summary>
    /// <param name="type">The new runtime type.</param>
    protected virtual void StartPrimitiveNamedValues(TypeInfo type)
    {
    }

    /// <summary>
    /// This is called at the end of the function Read.
    /// </summary>
    protected virtual void EndPrimitiveNamedValues()
    {
    }

    // This method handles the actual read.
    protected virtual void InnerRead(NVPrimitiveNamedValues value)
    {
        // The start and end hooks bracket the deserialization so subclasses can track the runtime
        // type; if Deserialize throws, the end hook is not called.
        StartPrimitiveNamedValues(value.TypeInfo);
        value.Deserialize(this);
        EndPrimitiveNamedValues();
    }


#endregion


    #region Public Methods

    public override int Read()
    {
        int result;
        // Read(byte[], int, int) may return fewer than two bytes at the end of the stream; a
        // partial character is treated the same as no character.
        if (this.Read(_CharBytes, 0, 2) != 2)
        {
            // Returns -1 at end of stream, following the TextReader convention, instead of
            // throwing.
            result = -1;
        }
        else
        {
            // The low byte comes first, so bytes 0x41, 0x00 give 0x0041; this matches
            // little-endian UTF-16 regardless of the reader's configured encoding.
            result = (_CharBytes[1] << 8) + _CharBytes[0];
        }
        return result;
    }

    public override char ReadChar()
    {
        // Unlike Read(), a short read here throws, so a truncated record cannot yield a
        // half-filled character.
        if(this.Read(_CharBytes, 0, 2) != 2)
        {
            throw SyroNo<EndOfStreamException>.ConstructFromResource
                   (StringTable.EndOfStream);
        }

        return (char)((_CharBytes[1] << 8) + _CharBytes[0]);
    }

    public override char[] ReadChars(int count)
    {
        // Character arrays are not part of this format; char lists are read element by element
        // through Read(IList<char>).
        throw NamedValuesUtilities.InvalidFieldInDeserialization();
    }





    /// <summary>
    /// Read a <see cref="NVNamedValues"/>.
    /// </summary>
    /// <param name="value">value.</param>
    [System.Security.Permissions.SecurityPermission(
    System.Security.Permissions.SecurityAction.LinkDemand,
    Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public virtual void Read(NVNamedValues value)
    {
        if (value == null)
        {
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("value");
        }
        // Only the primitive form of named values can be read by this reader; any other subtype is
        // rejected as an invalid field.
        NVPrimitiveNamedValues p = value as NVPrimitiveNamedValues;
        if (p == null)
        {
            throw NamedValuesUtilities.InvalidFieldInDeserialization();
        }
        this.InnerRead(p);
    }

    /// <summary>
    /// Read a <see cref="NVPrimitiveNamedValues"/>.
    /// </summary>
    /// <param name="value">value.</param>
    [System.Security.Permissions.SecurityPermission(
     System.Security.Permissions.SecurityAction.LinkDemand,
     Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public virtual void Read(NVPrimitiveNamedValues value)
    {
        if (value == null)
        {
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("value");
        }
        this.InnerRead(value);
    }
    /// <summary>
    /// Read a <see cref="IAnyProperty"/>.
    /// </summary>
    /// <param name="ap">The any property to read.</param>
    [System.Security.Permissions.SecurityPermission(
     System.Security.Permissions.SecurityAction.LinkDemand,
     Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public virtual void Read(IAnyProperty ap)
    {
        // ap is not checked for null, so a null argument fails here on member access.
        TypeInfo type = ap.TypeInfo;
        TypeCategory category = type.TypeCategory;
        Type dotNetType = type.DotNetType;
        // The category is checked before the .NET type, so enumerations and collections never
        // reach the primitive type checks below.
        if (category == TypeCategory.NamedValues)
        {
            Read(ap.GetNamedValues());
            return;
        }
        if (category == TypeCategory.ValueTypeCollection)
        {
            Read(ap.GetValues());
            return;
        }
        if (category == TypeCategory.Enumeration)
        {
            // Enumerations are stored as a 32-bit integer, the same as ReadApiEnum.
            ap.SetInt(ReadInt32());
            return;
        }
        // Any category not handled above is rejected before the primitive checks.
        if (category != TypeCategory.Normal)
        {
            throw NamedValuesUtilities.InvalidFieldInDeserialization();
        }
        if (typeof(bool).Equals(dotNetType))
        {
            ap.SetBoolean(ReadBoolean());
            return;
        }
        if (typeof(char).Equals(dotNetType))
        {
            ap.SetChar(ReadChar());
            return;
        }
        if (typeof(double).Equals(dotNetType))
        {
            ap.SetDouble(ReadDouble());
            return;
        }
        if (typeof(float).Equals(dotNetType))
        {
            ap.SetFloat(ReadSingle());
            return;
        }
        if (typeof(int).Equals(dotNetType))
        {
            ap.SetInt(ReadInt32());
            return;
        }
        if (typeof(long).Equals(dotNetType))
        {
            ap.SetLong(ReadInt64());
            return;
        }
        if (typeof(short).Equals(dotNetType))
        {
            ap.SetShort(ReadInt16());
            return;
        }
        if (typeof(byte).Equals(dotNetType))
        {
            ap.SetByte(ReadByte());
            return;
        }
        // Only bool, char, double, float, int, long, short and byte are supported; other .NET
        // types are rejected.
        throw NamedValuesUtilities.InvalidFieldInDeserialization();
    }

    /// <summary>
    /// Read an api enum.
    /// </summary>
    [System.Security.Permissions.SecurityPermission(
     System.Security.Permissions.SecurityAction.LinkDemand,
     Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public virtual ApiEnum ReadApiEnum()
    {
        return new ApiEnum(ReadInt32());
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IEnumerable list)
    {
        if (list == null)
        {
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("list");
        }

        // The list is filled in place and never resized, so its Count must already equal the
        // number of stored elements.
        IList<bool> booleanList = list as IList<bool>;
        if (booleanList != null)
        {
            this.Read(booleanList);
            return;
        }
        IList<char> characterList = list as IList<char>;
        if (characterList != null)
        {
            this.Read(characterList);
            return;
        }
        IList<byte> byteList = list as IList<byte>;
        if (byteList != null)
        {
            this.Read(byteList);
            return;
        }
        IList<short> shortList = list as IList<short>;
        if (shortList != null)
        {
            this.Read(shortList);
            return;
        }
        IList<int> intList = list as IList<int>;
        if (intList != null)
        {
            this.Read(intList);
            return;
        }
        IList<long> longList = list as IList<long>;
        if (longList != null)
        {
            this.Read(longList);
            return;
        }
        IList<float> floatList = list as IList<float>;
        if (floatList != null)
        {
            this.Read(floatList);
            return;
        }
        IList<double> doubleList = list as IList<double>;
        if (doubleList != null)
        {
            this.Read(doubleList);
            return;
        }
        // A list of any other element type, or a non-list enumerable, is rejected.
        throw NamedValuesUtilities.InvalidFieldInDeserialization();
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<bool> list)
    {

        // The count comes from the list itself and the stream carries no length here, so a list
        // that is too short or too long misaligns every field after it.
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadBoolean();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<char> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            // Each element uses the two-byte ReadChar, so a truncated final character throws.
            list[i] = ReadChar();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<byte> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadByte();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<short> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadInt16();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<int> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadInt32();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<long> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadInt64();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<float> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadSingle();
        }
    }

    /// <summary>
    /// Read a List.
    /// </summary>
    /// <param name="list">List to read.</param>
    public virtual void Read(IList<double> list)
    {
        int size = list.Count;
        for (int i = 0; i < size; i++)
        {
            list[i] = ReadDouble();
        }
    }


#endregion

} // End class PrimitiveNamedValuesDeserializer


}// End namespace SelviZa.ApiFramework.Core

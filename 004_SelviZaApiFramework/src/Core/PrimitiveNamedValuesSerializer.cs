using System;
using System.IO;
using SelviZa.Exceptions;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;

namespace SelviZa.ApiFramework.Core
{
    /// <summary>
    /// Serializes NamedValues into a binary stream.
    /// </summary>
    /// <remarks>
    /// This serializes the primitive NamedValues only.
    /// </remarks>
    /// <threadsafety static="true" instance="false" />
    public class PrimitiveNamedValuesSerializer : BinaryWriter
    {
        /// <summary>
        /// Allocated buffer to speed up the char serialization process.
        /// </summary>
        private byte[] _CharBytes = new byte[2];

        /// <summary>
        /// Constructs a <see cref="PrimitiveNamedValuesSerializer"/> for a stream.
        /// </summary>
        /// <param name="stream">The stream that serializes to.</param>
        public PrimitiveNamedValuesSerializer(Stream stream)
            : base( stream )
        {
        }

        /// <summary>
        /// Constructs a <see cref="PrimitiveNamedValuesSerializer"/> for a new memory stream.
        /// </summary>
        /// <remarks>
        /// This constructor is equivalent to calling <b>PrimitiveNamedValuesSerializer</b>(<i>buffer</i>,<i>0</i>) .
        /// </remarks>
        /// <param name="buffer">The buffer backing the memory stream.</param>
        public PrimitiveNamedValuesSerializer(byte[] buffer)
            : this( buffer, 0 )
        {
        }

        /// <summary>
        /// Constructs a <see cref="PrimitiveNamedValuesSerializer"/> for a new memory stream with an offset to the buffer.
        /// </summary>
        /// <param name="buffer">The buffer backing the memory stream.</param>
        /// <param name="offset">The offset to the buffer where serialization starts.</param>
        public PrimitiveNamedValuesSerializer(byte[] buffer, int offset)
            : this( new MemoryStream( buffer, offset, buffer.GetLength(0) - offset, true, true ) )
        {
        }

        #region Virtual functions

        /// <summary>
        /// Virtual method that is invoked when the serialization of NamedValues starts.
        /// </summary>
        /// <param name="type">Type information about the current NamedValues.</param>
        /// <seealso cref="TypeInfo"/>
        protected virtual void StartPrimitiveNamedValues(TypeInfo type)
        {
        }

        /// <summary>
        /// Virtual method that is invoked when the serialization of NamedValues ends.
        /// </summary>
        protected virtual void EndPrimitiveNamedValues()
        {
        }

        /// <summary>
        /// Subclasses that override this take over the whole sequence; the start hook runs before
        /// the value writes its fields, and the end hook runs after.
        /// </summary>
        protected virtual void InnerWrite(NVPrimitiveNamedValues value)
        {
            this.StartPrimitiveNamedValues(value.TypeInfo);
            // The record drives its own layout by calling back into this writer, so any field type
            // it writes must have a Write overload that does not throw.
            value.Serialize(this);
            EndPrimitiveNamedValues();
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Writes a two-byte character to the current stream.
        /// </summary>
        /// <remarks>
        /// The character is encoded as an UTF16-LE two byte sequence and written to the stream in <b>little-endian</b> mode.
        /// </remarks>
        /// <param name="value">The character to be written.</param>
        public override void Write(char value)
        {
            // The low byte goes first, so 'A' (0x0041) is written as 0x41 then 0x00; this ignores
            // the writer's encoding, so every char always takes exactly two bytes.
            _CharBytes[0] = (byte)(value & 0xFF);
            // Masking with 0xFF00 and shifting by 8 keeps only the high byte, so 0x1234 gives 0x12
            // here after 0x34 above.
            _CharBytes[1] = (byte)((value & 0xFF00) >> 8);
            // The shared two-byte buffer is reused on every call, which is one reason an instance
            // must not be shared across threads.
            this.Write(_CharBytes, 0, 2);
        }

        /// <summary>
        /// Not implemented decimal serialization.
        /// </summary>
        /// <exception cref="InvalidFieldInSerializationException">Always thrown.</exception>
        /// <param name="value"></param>
        public override void Write(decimal value)
        {
            // Decimals are rejected, so a record holding one fails partway and leaves the bytes
            // already written in the stream.
            throw NamedValuesUtilities.InvalidFieldInSerialization();
        }

        /// <summary>
        /// Not implemented string serialization.
        /// </summary>
        /// <exception cref="InvalidFieldInSerializationException">Always thrown.</exception>
        /// <param name="value"></param>
        public override void Write(string value)
        {
            // Strings are rejected as well, so the base string writer with its length prefix never
            // runs through this class.
            throw NamedValuesUtilities.InvalidFieldInSerialization();
        }

        /// <summary>
        /// Not implemented character serialization.
        /// </summary>
        /// <exception cref="InvalidFieldInSerializationException">Always thrown.</exception>
        /// <param name="chars"></param>
        public override void Write(char[] chars)
        {
            // Char arrays are rejected here, while an IList<char> passed to the list overload is
            // still written one char at a time.
            throw NamedValuesUtilities.InvalidFieldInSerialization();
        }

        /// <summary>
        /// Not implemented character serialization.
        /// </summary>
        /// <exception cref="InvalidFieldInSerializationException">Always thrown.</exception>
        /// <param name="chars"></param>
        /// <param name="index"></param>
        /// <param name="count"></param>
        public override void Write(char[] chars, int index, int count)
        {
            // The ranged char-array overload is rejected too, so no base path can emit encoded
            // characters.
            throw NamedValuesUtilities.InvalidFieldInSerialization();
        }

        /// <summary>
        /// Writes a byte array to the current stream.
        /// </summary>
        /// <param name="buffer">A byte array containing the data to write.</param>
        public override void Write(byte[] buffer)
        {
            // Routing through the ranged overload writes the bytes raw with no length prefix; a
            // null buffer throws when its length is read.
            this.Write(buffer, 0, buffer.GetLength(0));
        }

        #endregion

        /// <summary>
        /// Writes a primitive NamedValues.
        /// </summary>
        /// <remarks>
        /// In case the serializer only serializes primitive NamedValues, this method is the interface to write NamedValues.
        /// </remarks>
        /// <param name="value">The NamedValues to serialize.</param>
        /// <exception cref="ArgumentNullException">Thrown if value is <b>null</b>.</exception>
        /// <exception cref="InvalidFieldInSerializationException">
        /// Thrown if either a non primitive named values or a non named values object is serialized.
        /// </exception>
        [ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        public virtual void Write(NVNamedValues value)
        {
            if ( value == null )
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "value" );
            // Only the primitive subtype passes; any other NVNamedValues is rejected before
            // anything is written.
            NVPrimitiveNamedValues primitive = value as NVPrimitiveNamedValues;
            if ( primitive == null )
                throw NamedValuesUtilities.InvalidFieldInSerialization();
            InnerWrite( primitive );
        }

        /// <summary>
        /// Writes a primitive NamedValues.
        /// </summary>
        /// <remarks>
        /// In case the serializer only serializes primitive NamedValues, this method is the interface to write NamedValues.
        /// </remarks>
        /// <param name="value">The NamedValues to serialize.</param>
        /// <exception cref="ArgumentNullException">Thrown if value is <b>null</b>.</exception>
        [ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        public virtual void Write(NVPrimitiveNamedValues value)
        {
            if ( value == null )
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "value" );
            InnerWrite( value );
        }

        /// <summary>
        /// Serializes any property.
        /// </summary>
        /// <param name="value"></param>
        /// <exception cref="ArgumentNullException">Thrown if value is <b>null</b>.</exception>
        [ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        public virtual void Write(IAnyProperty value)
        {
            if ( value == null )
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "value" );
            // The property writes itself through this writer, so the same rejections for strings
            // and decimals apply to it.
            value.Serialize( this );
        }

        /// <summary>
        /// Serializes an ApiEnum.
        /// </summary>
        /// <param name="value"></param>
        [ SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
        public virtual void Write(ApiEnum value)
        {
            // Only the underlying value is written, using whichever Write overload matches its
            // type.
            this.Write( value.Value );
        }

        /// <summary>
        /// Serializes a bool, byte, char, short, int, long, float or double array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        /// <exception cref="ArgumentNullException">Thrown if value is <b>null</b>.</exception>
        /// <exception cref="InvalidFieldInSerializationException">
        /// Thrown if any other IEnumerable type than the above arrays is passed.
        /// </exception>
        public virtual void Write(IEnumerable value)
        {
            if ( value == null )
                throw NullArgumentExceptionFactory.ConstructFromArgumentName( "value" );
            // The order of these checks decides which overload runs when a type implements more
            // than one IList, and the first match wins.
            IList<bool> xs0 = value as IList<bool>;
            if ( xs0 != null )
            {
                // The cast variable is statically typed, so this binds to the IList<bool> overload
                // and does not call back into this method.
                this.Write( xs0 );
                return;
            }
            IList<char> xs1 = value as IList<char>;
            if ( xs1 != null )
            {
                this.Write( xs1 );
                return;
            }
            IList<byte> xs2 = value as IList<byte>;
            if ( xs2 != null )
            {
                this.Write( xs2 );
                return;
            }
            IList<short> xs3 = value as IList<short>;
            if ( xs3 != null )
            {
                this.Write( xs3 );
                return;
            }
            IList<int> xs4 = value as IList<int>;
            if ( xs4 != null )
            {
                this.Write( xs4 );
                return;
            }
            IList<long> xs5 = value as IList<long>;
            if ( xs5 != null )
            {
                this.Write( xs5 );
                return;
            }
            IList<float> xs6 = value as IList<float>;
            if ( xs6 != null )
            {
                this.Write( xs6 );
                return;
            }
            IList<double> xs7 = value as IList<double>;
            if ( xs7 != null )
            {
                this.Write( xs7 );
                return;
            }
            // Any other sequence is rejected, including object arrays and lists of other
            // primitives such as uint or ulong.
            throw NamedValuesUtilities.InvalidFieldInSerialization();
        }

        /// <summary>
        /// Serializes a full bool array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<bool> value)
        {
            // No count or length prefix is written, so a reader must know the element count
            // beforehand; an empty list writes nothing at all.
            foreach ( bool x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full char array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<char> value)
        {
            // Each char goes through the override above, so it takes two little-endian bytes.
            foreach ( char x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full byte array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<byte> value)
        {
            foreach ( byte x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full short array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<short> value)
        {
            foreach ( short x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full int array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<int> value)
        {
            foreach ( int x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full long array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<long> value)
        {
            foreach ( long x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full float array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<float> value)
        {
            foreach ( float x in value )
                this.Write( x );
        }

        /// <summary>
        /// Serializes a full double array without dynamic dispatch.
        /// </summary>
        /// <param name="value"></param>
        public virtual void Write(IList<double> value)
        {
            foreach ( double x in value )
                this.Write( x );
        }
    }
}

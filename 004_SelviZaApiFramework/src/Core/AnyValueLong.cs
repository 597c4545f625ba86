/*
 * Wraps a single 64-bit integer as one of the named-value variants. The setters for smaller
 * integer types and for an ApiEnum all widen into that one long field, which GetValue and GetLong
 * hand back. Serialize and Deserialize save and restore that field two ways: as raw binary through
 * the named-values serializers, or under the field's name in a SerializationInfo.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;
using SelviZa.ApiFramework.Core.Utilities;


namespace SelviZa.ApiFramework.Core
{
   class AnyValueLong : NVNamedValues.AnyValue
   {
      public AnyValueLong() {}
      public AnyValueLong(long value)
      {
         mValue = value;
      }

      public override object GetValue()
      {
         return GetLong();
      }

      public override void SetValue(object value)
      {
         SetPrimitive(value);
      }

      /// <summary>
      /// Short, byte and int values widen without loss. A later GetLong returns the same number,
      /// for example SetByte(200) then GetLong() gives 200.
      /// </summary>
      public override void SetShort(short value)      { mValue = value; }
      public override void SetByte(byte value)        { mValue = value; }
      public override void SetInt(int value)          { mValue = value; }
      public override long GetLong()                  { return mValue;  }
      public override void SetLong(long value)       { mValue = value;  }
      /// <summary>
      /// Only the enum's numeric Value is kept, so its ApiEnum identity is lost.
      /// </summary>
      public override void SetApiEnum(ApiEnum value)  { mValue = value.Value; }

      /// <summary>
      /// Hashes the stored long, so two instances that Equals treats as equal produce the same
      /// hash.
      /// </summary>
      public override int GetHashCode()
      {
         return mValue.GetHashCode();
      }

      /// <summary>
      /// Equality needs another AnyValueLong holding the same number. Any other AnyValue subclass,
      /// even one holding 5 when this one holds 5, compares unequal.
      /// </summary>
      public override bool Equals(object obj)
      {
         AnyValueLong nv = obj as AnyValueLong;

         if (nv != null)
            return (mValue == nv.mValue);

         return false;
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void Serialize(PrimitiveNamedValuesSerializer serializer)
      {
         if ( serializer == null )
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");

         ((BinaryWriter) serializer).Write(mValue);
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
      {
         if (deserializer == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");

         mValue = deserializer.ReadInt64();
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
      {
         info.AddValue(name.ToString(), mValue);
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
      {
         mValue = info.GetInt64(name.ToString());
      }

      private long          mValue = 0;
   }
}

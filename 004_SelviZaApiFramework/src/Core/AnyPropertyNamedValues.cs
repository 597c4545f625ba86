/*
 * Wraps one named-values object of type T behind the IAnyProperty interface, so the only working
 * accessors are GetNamedValues, SetNamedValues and GetObject. Every primitive and collection
 * getter throws NoSuchValue, and every primitive and collection setter throws InvalidCast. Two
 * instances of this class are equal when their type info and their values are equal; any other
 * IAnyProperty is compared through AnyPropertyUtilities. For binary formatting, GetObjectData
 * hands the work to AnyPropertySerializer. Deserialize first builds a default value from the
 * stored type info when none exists, so an instance made from a TypeInfo alone can be filled from
 * a stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core
{
   [Serializable]
   internal sealed class AnyPropertyNamedValues<T> :
      IAnyProperty, ISerializable, IPrimitiveNamedValuesSerializable where T : NVPrimitiveNamedValues
   {
      /// <summary>
      /// Leaves the value null; Deserialize creates a default one from this type info before
      /// reading into it.
      /// </summary>
      public AnyPropertyNamedValues(TypeInfo typeInfo)
      {
         mTypeInfo = typeInfo;
      }
      public AnyPropertyNamedValues(T value)
      {
         // The type info is taken from the value so the two always agree; a null value throws
         // NullReferenceException here.
         mTypeInfo = value.TypeInfo;
         mValue = value;
      }

      #region IAnyProperty interface implementation
      public TypeInfo TypeInfo
      {
         get { return mTypeInfo; }
      }

      public NVPrimitiveNamedValues GetNamedValues()
      {
         return mValue;
      }
      public void SetNamedValues(NVPrimitiveNamedValues value)
      {
         // The cast throws InvalidCastException for any other named-values subtype, while null
         // passes. The stored type info is not changed.
         mValue = (T)value;
      }

      public object GetObject()
      {
         return mValue;
      }

      public IEnumerable GetValues()
      {
         // Getters in this class throw NoSuchValue and setters throw InvalidCast, because it holds
         // only named values.
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetValues(IEnumerable value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public char GetChar()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetChar(char value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public bool GetBoolean()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetBoolean(bool value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public byte GetByte()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetByte(byte value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public short GetShort()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetShort(short value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public int GetInt()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetInt(int value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public long GetLong()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetLong(long value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public float GetFloat()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetFloat(float value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public double GetDouble()
      {
         throw AnyPropertyUtilities.NoSuchValue();
      }

      public void SetDouble(double value)
      {
         throw AnyPropertyUtilities.InvalidCast();
      }

      public object Clone()
      {
         // Clones the value, casts the copy back to T and wraps it, so the copy takes its type
         // info from the cloned value.
         return new AnyPropertyNamedValues<T>((T)mValue.Clone());
      }

      public override bool Equals(object obj)
      {
         // A non-IAnyProperty argument becomes null here, and the overload below returns false for
         // it.
         return Equals(obj as IAnyProperty);
      }

      public bool Equals(IAnyProperty other)
      {
         if (other != null)
         {
            // Only the same closed generic type is compared field by field: the type info first,
            // then the value.
            AnyPropertyNamedValues<T> nvOther = other as AnyPropertyNamedValues<T>;
            if (nvOther != null)
            {
               if (!mTypeInfo.Equals(nvOther.TypeInfo)) return false;
               return mValue.Equals(nvOther.mValue);
            }
            else
            {
               // Other IAnyProperty implementations use the shared comparison.
               return AnyPropertyUtilities.Equals(this, other);
            }
         }

         return false;
      }

      public override int GetHashCode()
      {
         // Hashes only the value, which Equals also requires to match for two instances of this
         // class.
         return mValue.GetHashCode();
      }
      #endregion

      #region ISerializable interface implementation
      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public void Serialize(PrimitiveNamedValuesSerializer serializer)
      {
         if (serializer == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer");

         serializer.Write(mValue);
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
      {
         if (deserializer == null)
            throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer");

         // An instance built from a TypeInfo alone has no value yet, so a default one is created
         // to give the deserializer a target.
         if (mValue == null)
            mValue = (T)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(mTypeInfo);

         deserializer.Read(mValue);
      }

      [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         // The stream records AnyPropertySerializer as the type to rebuild, and a serializer
         // wrapping this instance writes the data.
         info.SetType(typeof(AnyPropertySerializer));
         AnyPropertySerializer serializer = new AnyPropertySerializer(this);
         serializer.GetObjectData(info, context);
      }
      #endregion

      // Fields
      private TypeInfo mTypeInfo;
      private T mValue;
   }
}

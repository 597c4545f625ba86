/*
 * Describes a value-type interface by name, truncation-type string and .NET type. It caches that
 * type's (SerializationInfo, StreamingContext) constructor so Construct can rebuild instances from
 * serialized data. Only the two strings are serialized, so after deserialization the type is
 * resolved again from the truncation-type string and the constructor is looked up again.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;

using SelviZa.ApiFramework;
// Exceptions
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
   [Serializable]
   internal class ValueTypeInterfaceTypeInfo
   {
      internal ValueTypeInterfaceTypeInfo(string name, string truncationTypes, Type dotNetType)
      {
         mName = name;
         mTruncationTypes = truncationTypes;
         mDotNetType = dotNetType;
         SetConstructor();
      }

      [OnDeserialized]
      void SetDotNetType(StreamingContext context)
      {
         // The type and the constructor are non-serialized, so both are rebuilt here from the
         // stored string.
         mDotNetType = ValueTypeInterfaceTypeInfoFactory.GetDeserializedType(mTruncationTypes);

         SetConstructor();
      }

      #region Properties

      public string Name
      {
         get { return mName; }
      }

      public string TruncationTypes
      {
         get { return mTruncationTypes; }
      }

      public Type DotNetType
      {
         get { return mDotNetType; }
      }

      #endregion

      public IVValueTypeInterface Construct(SerializationInfo info, StreamingContext context)
      {
         // If the type has no such constructor, mCtor is null and this call throws.
         return (IVValueTypeInterface)mCtor.Invoke(new object[] { info, context });
      }

      private void SetConstructor()
      {
         mCtor = mDotNetType.GetConstructor(mSerialParams);
      }

      static readonly Type[] mSerialParams = new Type[] { typeof(SerializationInfo), typeof(StreamingContext) };
      string mName;
      string mTruncationTypes;
      [NonSerialized]
      Type mDotNetType;
      [NonSerialized]
      ConstructorInfo mCtor;
   }
}

using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>
	/// Stands in for a <see cref="LocalValueTypeInterface"/> in a serialization stream. It records
	/// the truncation types of the local class, so the receiver builds the most derived class it
	/// knows, through that class's (SerializationInfo, StreamingContext) constructor.
	/// </summary>
	[Serializable]
	public sealed class ValueTypeInterfaceSerializer : ISerializable, IObjectReference, IDeserializationCallback
	{
		private const string _TypesKey = "SelviZaValueTypeInterfaceTypes";

		/// <summary>
		/// Prepares the serialization of a local interface.
		/// </summary>
		/// <param name="source">The local interface.</param>
		/// <param name="untruncatedData">
		/// The data the local interface was deserialized from, or null. When given it is written
		/// again unchanged, so data of a class this process does not know is passed on.
		/// </param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public ValueTypeInterfaceSerializer(LocalValueTypeInterface source, SerializationInfo untruncatedData)
		{
			if (source == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("source");

			mRealObject = source;
			mUntruncatedData = untruncatedData;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		private ValueTypeInterfaceSerializer(SerializationInfo information, StreamingContext context)
		{
			// The class is known from the type list alone; the constructor of the class reads its
			// own fields from the same information.
			Type type = ValueTypeInterfaceTypeInfoFactory.GetDeserializedType(information.GetString(_TypesKey));
			ConstructorInfo constructor = type.GetConstructor(_SerialParams);
			mRealObject = (LocalValueTypeInterface)constructor.Invoke(new object[] { information, context });
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (mUntruncatedData != null)
			{
				foreach (SerializationEntry entry in mUntruncatedData)
				{
					info.AddValue(entry.Name, entry.Value, entry.ObjectType);
				}
			}
			else
			{
				info.AddValue(_TypesKey, ValueTypeInterfaceTypeInfoFactory.GetTypeInfo(mRealObject.GetType()).TruncationTypes);
				mRealObject.SerializeFields(info, context);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return mRealObject;
		}

		/// <summary>
		/// The built object is not known to the formatter, so its deserialization callback is
		/// passed on from here.
		/// </summary>
		public void OnDeserialization(object sender)
		{
			IDeserializationCallback callback = mRealObject as IDeserializationCallback;
			if (callback != null)
			{
				callback.OnDeserialization(sender);
			}
		}

		private static readonly Type[] _SerialParams = new Type[] { typeof(SerializationInfo), typeof(StreamingContext) };
		[NonSerialized]
		private LocalValueTypeInterface mRealObject;
		[NonSerialized]
		private SerializationInfo mUntruncatedData;
	}
}

/*
 * Stands in for an NVNamedValues during runtime serialization. When writing, GetObjectData stores
 * the type names and the TypeInfo, then lets the wrapped object add its own fields. When reading,
 * the private constructor rebuilds an empty instance from those two values and keeps the
 * SerializationInfo and context. The formatter then receives that instance through GetRealObject,
 * and OnDeserialization fills its fields afterwards.
 */
namespace SelviZa.ApiFramework.Core
{
    using System;
    using System.Runtime.Serialization;
    using System.Security;
    using System.Security.Permissions;
    using SelviZa.Exceptions;

    [Serializable]
    internal sealed class NamedValuesSerializer : ISerializable, IObjectReference, IDeserializationCallback
	{
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public NamedValuesSerializer(NVNamedValues source)
        {
            if (source == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("source");

            mRealObject = source;
            mType = source.TypeInfo;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        private NamedValuesSerializer(SerializationInfo information, StreamingContext context)
        {
            // The type names must be read first, because the builder needs both the resolved Type
            // and the TypeInfo to create an instance of the right kind.
            string truncationTypes = information.GetString("SelviZaTypes");
            Type type = TypeInfoFactory.GetDeserializedType(truncationTypes);
            mType = (TypeInfo)information.GetValue("SelviZaType", typeof(TypeInfo));
            // The instance starts with no field values, so info and context are kept for
            // OnDeserialization to fill them once the object graph is complete.
            mRealObject = NamedValuesBuilder.CreateNamedValues(mType, type);
            mInfo = information;
            mContext = context;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("SelviZaTypes", mType.TruncationTypes);
            info.AddValue("SelviZaType", mType);
            mRealObject.SerializeFields(info, context);
            mInfo = info;
            mContext = context;
        }

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			// The formatter puts this NVNamedValues in place of the wrapper, so other objects in
			// the graph refer to it directly.
			return mRealObject;
		}

        public void OnDeserialization(object sender)
        {
            // This public method has no link demand, so it checks the serialization permission at
            // run time against the whole call stack.
            _SerializationPermission.Demand();
            mRealObject.DeserializeFields(mInfo, mContext);
        }

        private static readonly IPermission _SerializationPermission = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
        [NonSerialized]
        private NVNamedValues mRealObject;
        [NonSerialized]
        private SerializationInfo mInfo;
        [NonSerialized]
        private StreamingContext mContext;
        private TypeInfo mType;
    }
}

/*
 * Serializes a generic collection by copying its elements into a typed array, using a handler
 * chosen by the element's TypeCategory, and rebuilds the collection on deserialization. The public
 * constructor captures the TypeInfo, the count and that array, and GetObjectData writes them along
 * with the truncation types string. On the way back, the private constructor reads these and
 * creates an empty collection through ValueTypeCollectionBuilder. GetRealObject hands that
 * collection to the formatter in place of this object, and the collection stays empty until
 * OnDeserialization refills it from the array. Two static tables map categories, and primitive CLR
 * types, to their handlers.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion


namespace SelviZa.ApiFramework.Core.Utilities
{
/// <summary>
/// Because the class is [Serializable] and implements ISerializable, the formatter calls
/// GetObjectData and the private (SerializationInfo, StreamingContext) constructor instead of
/// copying fields.
/// </summary>
[Serializable]
// Disable warning CA1001; no managed resources need to be disposed
[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification="No managed resources")]
public sealed class ValueTypeCollectionSerializer : IObjectReference, ISerializable, IDeserializationCallback
{
    /// <summary>
    /// In every handler, BuildArray sizes the array from the count passed in, not from the
    /// enumeration. Fewer elements leave trailing default entries, and more elements throw
    /// IndexOutOfRangeException.
    /// </summary>
    private interface IArrayHandler
    {
        object BuildArray(IEnumerable toSerialize, int count, TypeInfo type);
        void Load(object source, IEnumerable destination, TypeInfo type);
    }

    //BuildArray
    //    Makes a serializable representation of the collection from which the
    //    collection can be restored at deserialization.

    //Load
    //    Fills the restored collection with the members of the serialized array.
    //    To avoid a lot handler types a template class is used.

    private interface ITypedLoader
    {
        /// <summary>
        /// Non-generic face of TypedLoader, so a handler can call Load on a loader whose type
        /// arguments are known only at run time through MakeGenericType.
        /// </summary>
        void Load(object source, IEnumerable destination);
    }

    /// <summary>
    /// TArray is the array's element type and TCollection is the collection's. The constraint
    /// TCollection : TArray makes each element cast a downcast; for example, TypedLoader&lt;object,
    /// string&gt; casts each object back to string before adding it.
    /// </summary>
    class TypedLoader<TArray, TCollection> : ITypedLoader where TCollection : TArray       //TCollection serializable generic collection for a specific type
    {
        public void Load(object source, IEnumerable destination)
        {
            // this cast should **never** fail
            TArray[] list = (TArray[])source;
            // The destination must implement ICollection<TCollection>, or this cast throws
            // InvalidCastException.
            ICollection<TCollection> collection = (ICollection<TCollection>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                // An element that is not a TCollection throws InvalidCastException here. A null
                // element passes when TCollection is a reference type, but fails to unbox when
                // TCollection is a value type.
                collection.Add((TCollection)list[listIndex]);
            }
        }
    }

    #region Types Of Collections Handled

    /// <summary>
    /// Registered for the Object and ValueTypeCollection categories. It stores elements as object[]
    /// so any element type fits, and Load recovers the element type from type.Parameter.DotNetType.
    /// </summary>
    class ObjectArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            object[] list = new object[count];
            int listIndex = 0;
            foreach (object obj in toSerialize)
            {
                list[listIndex] = obj;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // Builds TypedLoader<object, T> for the element type T; T = string, for example, gives
            // a loader that casts each object to string.
            Type loaderType = typeof(TypedLoader<,>).MakeGenericType(new Type[] { typeof(object), type.Parameter.DotNetType });

            // mEmptyParam selects the parameterless constructor and mEmptyArg supplies no
            // arguments; the shared static arrays spare an allocation on each call.
            ITypedLoader loader = (ITypedLoader)loaderType.GetConstructor(mEmptyParam).Invoke(mEmptyArg);
            loader.Load(source, destination);
        }
    }

    /// <summary>
    /// Registered for PrimitiveObject and BoxedPrimitive; value elements are boxed into the
    /// object[].
    /// </summary>
    class PrimitiveObjectArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            object[] list = new object[count];
            int listIndex = 0;
            foreach (object obj in toSerialize)
            {
                list[listIndex] = obj;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // On Load each object is cast to the element's DotNetType; when that is a value type,
            // unboxing needs the exact type, so a boxed long in an int collection throws.
            Type loaderType = typeof(TypedLoader<,>).MakeGenericType(new Type[] { typeof(object), type.Parameter.DotNetType });

            ITypedLoader loader = (ITypedLoader)loaderType.GetConstructor(mEmptyParam).Invoke(mEmptyArg);
            loader.Load(source, destination);
        }
    }

    /// <summary>
    /// Shared by NamedValues and BoxedNamedValues. The foreach casts each element to NVNamedValues,
    /// so any other element throws InvalidCastException while the array is built.
    /// </summary>
    class NamedValuesArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            NVNamedValues[] list = new NVNamedValues[count];
            int listIndex = 0;
            foreach (NVNamedValues nvnvs in toSerialize)
            {
                list[listIndex] = nvnvs;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // The array is NVNamedValues[] but the loader is TypedLoader<object, T>, so Load
            // relies on NVNamedValues[] converting to object[], which array covariance allows when
            // NVNamedValues is a class.
            Type loaderType = typeof(TypedLoader<,>).MakeGenericType(new Type[] { typeof(object), type.Parameter.DotNetType });

            ITypedLoader loader = (ITypedLoader)loaderType.GetConstructor(mEmptyParam).Invoke(mEmptyArg);
            loader.Load(source, destination);
        }
    }

    /// <summary>
    /// Builds IVValueTypeInterface[] and loads through TypedLoader&lt;IVValueTypeInterface, T&gt;.
    /// The constraint requires T to be or implement IVValueTypeInterface; otherwise MakeGenericType
    /// throws ArgumentException.
    /// </summary>
    class ValueTypeInterfaceArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            IVValueTypeInterface[] list = new IVValueTypeInterface[count];
            int listIndex = 0;
            foreach (IVValueTypeInterface vtis in toSerialize)
            {
                list[listIndex] = vtis;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            Type loaderType = typeof(TypedLoader<,>).MakeGenericType(new Type[] { typeof(IVValueTypeInterface), type.Parameter.DotNetType });

            ITypedLoader loader = (ITypedLoader)loaderType.GetConstructor(mEmptyParam).Invoke(mEmptyArg);
            loader.Load(source, destination);
        }
    }

    /// <summary>
    /// Follows the same scheme as the value-type interface handler, with IRRemotableInterface as
    /// the array type and loader constraint.
    /// </summary>
    class RemotableInterfaceArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            IRRemotableInterface[] list = new IRRemotableInterface[count];
            int listIndex = 0;
            foreach (IRRemotableInterface ri in toSerialize)
            {
                list[listIndex] = ri;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            Type loaderType = typeof(TypedLoader<,>).MakeGenericType(new Type[] { typeof(IRRemotableInterface), type.Parameter.DotNetType });

            ITypedLoader loader = (ITypedLoader)loaderType.GetConstructor(mEmptyParam).Invoke(mEmptyArg);
            loader.Load(source, destination);
        }
    }

    /// <summary>
    /// The element type is fixed, so Load casts directly without reflection; the destination must
    /// be an ICollection&lt;Identifier&gt;.
    /// </summary>
    class IdentifierArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            Identifier[] list = new Identifier[count];
            int listIndex = 0;
            foreach (Identifier ident in toSerialize)
            {
                list[listIndex] = ident;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            Identifier[] list = (Identifier[])source;
            ICollection<Identifier> collection = (ICollection<Identifier>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }

    /// <summary>
    /// Fixed to Timestamp; like the Identifier handler, it needs no TypedLoader.
    /// </summary>
    class TimestampArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            Timestamp[] list = new Timestamp[count];
            int listIndex = 0;
            foreach (Timestamp timestamp in toSerialize)
            {
                list[listIndex] = timestamp;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            Timestamp[] list = (Timestamp[])source;
            ICollection<Timestamp> collection = (ICollection<Timestamp>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }

    class AnyPropertyArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            IAnyProperty[] list = new IAnyProperty[count];
            int listIndex = 0;
            foreach (IAnyProperty anyProperty in toSerialize)
            {
                list[listIndex] = anyProperty;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            IAnyProperty[] list = (IAnyProperty[])source;
            // ICollection<T> is invariant, so a collection typed for a class implementing
            // IAnyProperty fails this cast unless it also implements ICollection<IAnyProperty>.
            ICollection<IAnyProperty> collection = (ICollection<IAnyProperty>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }

    /// <summary>
    /// Strings are copied by reference, and null elements are kept and added back as null.
    /// </summary>
    class StringArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            string[] list = new string[count];
            int listIndex = 0;
            foreach (string str in toSerialize)
            {
                list[listIndex] = str;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            string[] list = (string[])source;
            ICollection<string> collection = (ICollection<string>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }

    /// <summary>
    /// Registered for Primitive and Enumeration. It dispatches on type.Parameter.DotNetType to a
    /// PrimitiveTypeArrayHandler&lt;T&gt;, so the array keeps its unboxed element type.
    /// </summary>
    class PrimitiveArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            // A DotNetType missing from mPrimitiveArrayHandlers, such as ushort or decimal, throws
            // KeyNotFoundException.
            return mPrimitiveArrayHandlers[type.Parameter.DotNetType].BuildArray(toSerialize, count, type);
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            mPrimitiveArrayHandlers[type.Parameter.DotNetType].Load(source, destination, type);
        }
    }

    /// <summary>
    /// Builds a T[] such as int[] rather than object[], so the elements are stored unboxed.
    /// </summary>
    class PrimitiveTypeArrayHandler<T> : IArrayHandler where T : struct
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            T[] list = new T[count];
            int listIndex = 0;
            // The foreach unboxes each element to T, so an element of another type, such as a
            // boxed long in an int collection, throws InvalidCastException.
            foreach (T obj in toSerialize)
            {
                list[listIndex] = obj;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            T[] list = (T[])source;
            // The destination must implement ICollection<T> for exactly this T, or the cast throws
            // InvalidCastException.
            ICollection<T> collection = (ICollection<T>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }

    /// <summary>
    /// Fixed-type handler for FieldDescription, with a direct cast on Load.
    /// </summary>
    class FieldDescriptionArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            FieldDescription[] list = new FieldDescription[count];
            int listIndex = 0;
            foreach (FieldDescription fd in toSerialize)
            {
                list[listIndex] = fd;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            FieldDescription[] list = (FieldDescription[])source;
            ICollection<FieldDescription> collection = (ICollection<FieldDescription>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }

    /// <summary>
    /// Fixed-type handler for TypeInfo elements, so a collection of collection descriptions
    /// round-trips without reflection.
    /// </summary>
    class TypeInfoArrayHandler : IArrayHandler
    {
        public object BuildArray(IEnumerable toSerialize, int count, TypeInfo type)
        {
            TypeInfo[] list = new TypeInfo[count];
            int listIndex = 0;
            foreach (TypeInfo ti in toSerialize)
            {
                list[listIndex] = ti;
                listIndex += 1;
            }
            return list;
        }

        public void Load(object source, IEnumerable destination, TypeInfo type)
        {
            // this cast should **never** fail
            TypeInfo[] list = (TypeInfo[])source;
            ICollection<TypeInfo> collection = (ICollection<TypeInfo>)destination;

            int listLen = list.GetLength(0);
            for (int listIndex = 0; listIndex < listLen; listIndex++)
            {
                collection.Add(list[listIndex]);
            }
        }
    }
    #endregion


    #region Static data

    /// <summary>
    /// Zero-length arrays shared by every reflective constructor lookup and invocation in the
    /// handlers.
    /// </summary>
    private readonly static Type[] mEmptyParam = new Type[0];
    private readonly static object[] mEmptyArg = new object[0];
    /// <summary>
    /// Keyed by the element's TypeCategory, filled once in the static constructor and only read
    /// afterwards. A category not registered there makes the public constructor or
    /// OnDeserialization throw KeyNotFoundException.
    /// </summary>
    private readonly static IDictionary<TypeCategory, IArrayHandler> mArrayHandlers = new Dictionary<TypeCategory, IArrayHandler>();
    private readonly static IDictionary<Type, IArrayHandler> mPrimitiveArrayHandlers = new Dictionary<Type, IArrayHandler>();
    /// <summary>
    /// Several categories share a handler class: NamedValues with BoxedNamedValues, Object with
    /// ValueTypeCollection, PrimitiveObject with BoxedPrimitive, and Primitive with Enumeration.
    /// </summary>
    static ValueTypeCollectionSerializer()
    {
        mArrayHandlers[TypeCategory.NamedValues] = new NamedValuesArrayHandler();
        mArrayHandlers[TypeCategory.BoxedNamedValues] = new NamedValuesArrayHandler();
        mArrayHandlers[TypeCategory.Object] = new ObjectArrayHandler();
        mArrayHandlers[TypeCategory.PrimitiveObject] = new PrimitiveObjectArrayHandler();
        mArrayHandlers[TypeCategory.BoxedPrimitive] = new PrimitiveObjectArrayHandler();
        mArrayHandlers[TypeCategory.ValueTypeCollection] = new ObjectArrayHandler();
        mArrayHandlers[TypeCategory.AnyProperty] = new AnyPropertyArrayHandler();
        mArrayHandlers[TypeCategory.Identifier] = new IdentifierArrayHandler();
        mArrayHandlers[TypeCategory.String] = new StringArrayHandler();
        mArrayHandlers[TypeCategory.Timestamp] = new TimestampArrayHandler();
        mArrayHandlers[TypeCategory.RemotableInterface] = new RemotableInterfaceArrayHandler();
        mArrayHandlers[TypeCategory.ValueTypeInterface] = new ValueTypeInterfaceArrayHandler();
        mArrayHandlers[TypeCategory.Primitive] = new PrimitiveArrayHandler();
        // Enumeration goes through the primitive table, so an enumeration's DotNetType must be one
        // of the keys below, such as ApiEnum, or the lookup throws KeyNotFoundException.
        mArrayHandlers[TypeCategory.Enumeration] = new PrimitiveArrayHandler();
        mArrayHandlers[TypeCategory.FieldDescription] = new FieldDescriptionArrayHandler();
        mArrayHandlers[TypeCategory.TypeInfo] = new TypeInfoArrayHandler();

        mPrimitiveArrayHandlers[typeof(bool)] = new PrimitiveTypeArrayHandler<bool>();
        mPrimitiveArrayHandlers[typeof(char)] = new PrimitiveTypeArrayHandler<char>();
        mPrimitiveArrayHandlers[typeof(byte)] = new PrimitiveTypeArrayHandler<byte>();
        mPrimitiveArrayHandlers[typeof(short)] = new PrimitiveTypeArrayHandler<short>();
        mPrimitiveArrayHandlers[typeof(int)] = new PrimitiveTypeArrayHandler<int>();
        mPrimitiveArrayHandlers[typeof(long)] = new PrimitiveTypeArrayHandler<long>();
        mPrimitiveArrayHandlers[typeof(float)] = new PrimitiveTypeArrayHandler<float>();
        mPrimitiveArrayHandlers[typeof(double)] = new PrimitiveTypeArrayHandler<double>();
        mPrimitiveArrayHandlers[typeof(ApiEnum)] = new PrimitiveTypeArrayHandler<ApiEnum>();
    }

    #endregion


    #region Instance data

    /// <summary>
    /// Describes the collection: its Parameter gives the element's TypeCategory and DotNetType that
    /// pick the handlers. It is serialized itself under "type".
    /// </summary>
    private TypeInfo mType;

    /// <summary>
    /// Sets the member array's length at construction and is passed to ValueTypeCollectionBuilder
    /// when the collection is rebuilt.
    /// </summary>
    private int mCount;

    /// <summary>
    /// The typed array built by the handler, such as int[] for a collection of ints. It is
    /// serialized as object and handed back to the Load of the handler for the same category.
    /// </summary>
    private object mMemberArray;

    /// <summary>
    /// Set only by the deserialization constructor; it stays null on instances made by the public
    /// constructor.
    /// </summary>
    [NonSerialized]
    private IEnumerable mRealObject;

    #endregion


    #region Constructor

    /// <summary>
    /// When type is null, the TypeInfo is derived from the collection by
    /// ObjectUtilities.GetCollectionTypeInfo. The elements are copied into mMemberArray at once, so
    /// later changes to the source collection do not reach the serialized data.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public ValueTypeCollectionSerializer(IEnumerable toSerialize, int count, TypeInfo type)
    {
        mType = type != null ? type : ObjectUtilities.GetCollectionTypeInfo(toSerialize);
        mCount = count;
        mMemberArray = mArrayHandlers[mType.Parameter.TypeCategory].BuildArray(toSerialize, count, mType);
    }

    /// <summary>
    /// Reads back the four values GetObjectData wrote, by key, and creates the target collection.
    /// Filling it waits for OnDeserialization, because during this constructor the formatter need
    /// not have finished the objects inside mMemberArray.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    private ValueTypeCollectionSerializer(SerializationInfo info, StreamingContext context)
    {
        string truncTypes = info.GetString("types");
        // The "types" string is turned back into the concrete collection Type handed to the
        // builder.
        Type collectionType = TypeInfoFactory.GetDeserializedType(truncTypes);

        mType = (TypeInfo)info.GetValue("type", typeof(TypeInfo));
        mCount = info.GetInt32("count");
        mMemberArray = info.GetValue("memberArray", typeof(object));
        mRealObject = ValueTypeCollectionBuilder.CreateCollection(mType, mCount, collectionType);
    }
    #endregion


    #region ISerializable Members

    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // These key names must match those read in the private constructor: types, count, type and
        // memberArray.
        info.AddValue("types", mType.TruncationTypes);
        info.AddValue("count", mCount);
        info.AddValue("type", mType);
        info.AddValue("memberArray", mMemberArray);
    }

    #endregion


    #region IDeserializationCallback Members

    /// <summary>
    /// Lets the rebuilt collection finish its own deserialization before the saved elements are
    /// added to it.
    /// </summary>
    public void OnDeserialization(object sender)
    {
        IDeserializationCallback dsc = mRealObject as IDeserializationCallback;
        if (dsc != null)
        {
            dsc.OnDeserialization(sender);
        }

        // Uses the same table as construction, so the category in the deserialized mType selects a
        // Load that matches the array type its BuildArray produced.
        mArrayHandlers[mType.Parameter.TypeCategory].Load(mMemberArray, mRealObject, mType);
    }

    #endregion


    #region IObjectReference Members

    /// <summary>
    /// Returns the rebuilt collection, so the formatter puts it in place of this serializer
    /// wherever the serializer was referenced.
    /// </summary>
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public object GetRealObject(StreamingContext context)
    {
        return mRealObject;
    }

    #endregion
}
}

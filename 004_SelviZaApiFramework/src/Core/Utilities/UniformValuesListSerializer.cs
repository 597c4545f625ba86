using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// Serializer class for <see cref="IUniformValuesListBase" />.
    /// </summary>
    /// <remarks>
    /// This class allows the serialization and deserialization of
    /// <see cref="IUniformValuesListBase" /> and the derived
    /// <see cref="IUniformValuesList&lt;T&gt;" /> types including the inner list items.
    /// </remarks>
    [Serializable]
    [SuppressMessage ( "Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces", Justification = "Framework and technical design will not allow to seal the class" )]
    public sealed class UniformValuesListSerializer : IObjectReference, ISerializable, IDeserializationCallback
    {
        #region Constructors

        /// <summary>
        /// <see cref="UniformValuesListSerializer" />-ctor.
        /// </summary>
        /// <param name="toSerialize"><see cref="IUniformValuesListBase" /> object instance to serialize.</param>
        /// <exception cref="NullArgumentException">
        /// <paramref name="toSerialize" /> is a null reference
        /// </exception>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
        [SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validation done via local method CheckNull using fail fast technique" )]
        public UniformValuesListSerializer ( IUniformValuesListBase toSerialize ) :
            this ( toSerialize, TypeInfoFactory.GetUniformValuesListType( CheckNull( toSerialize ).MemberType ) )
        {
            // nothing to do
        }

        /// <summary>
        /// <see cref="UniformValuesListSerializer" />-ctor.
        /// </summary>
        /// <param name="toSerialize"><see cref="IUniformValuesListBase" /> object instance to serialize.</param>
        /// <param name="listType">List <see cref="TypeInfo" /> object.</param>
        /// <exception cref="NullArgumentException">
        /// <paramref name="toSerialize" /> or <paramref name="listType" /> is a null reference
        /// </exception>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
        [SuppressMessage ( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validation done via local method CheckNull using fail fast technique" )]
        public UniformValuesListSerializer ( IUniformValuesListBase toSerialize, TypeInfo listType )
        {
            // argument checking
            CheckNull ( toSerialize );
            if ( listType == null )
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName ( "listType" );
            }

            // copy values
            mListType = listType;
            // The count is stored on its own so that, on restore, the list can be sized with
            // default items before the byte block is read into it.
            mCount = toSerialize.Count;

            // serialize content to byte array
            using ( MemoryStream stream = new MemoryStream() )
            {
                // The byte block holds only item values in the format of
                // PrimitiveNamedValuesSerializer; the type and count are not in it, so the block
                // can only be read back together with mListType and mCount.
                PrimitiveNamedValuesSerializer member = new PrimitiveNamedValuesSerializer( stream );
                toSerialize.Serialize( member );
                // The stream is flushed before ToArray so the copied array holds everything the
                // serializer has written.
                stream.Flush();
                mMemberArray = stream.ToArray();
            }
        }

        /// <summary>
        /// Internal <see cref="ISerializable" />-ctor.
        /// </summary>
        /// <remarks>
        /// This ctor is called during deserialization to reconstruct an instance.
        /// </remarks>
        /// <param name="info"><see cref="SerializationInfo" />.</param>
        /// <param name="context">The <see cref="StreamingContext" />.</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
        private UniformValuesListSerializer ( SerializationInfo info, StreamingContext context )
        {
            // read types
            String typesString = info.GetString ( "types" );
            // Must stay in step with GetObjectData, which writes TruncationTypes under the same
            // "types" key; this value gives the element type for the new collection.
            Type valueType = TypeInfoFactory.GetDeserializedType( typesString );

            // read members
            mCount = info.GetInt32 ( "count" );
            mListType = (TypeInfo)info.GetValue ( "type", typeof( TypeInfo ) );
            // The list instance is created here rather than in OnDeserialization because
            // GetRealObject may be called before the callback runs, and it must already return the
            // instance that will later be filled.
            mRealObject = (IUniformValuesListBase)ValueTypeCollectionBuilder.CreateCollection( mListType, mCount, valueType );

            // read member array content
            mMemberArray = (byte[])info.GetValue ( "memberArray", typeof( byte[] ) );
        }
        #endregion

        #region ISerializable members

        /// <summary>
        /// See <see cref="ISerializable" />.
        /// </summary>
        [SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
        public void GetObjectData ( SerializationInfo info, StreamingContext context )
        {
            // The four keys written here must match the names read in the ISerializable
            // constructor; renaming one breaks data that was stored before the change.
            info.AddValue ( "types", mListType.TruncationTypes );
            info.AddValue ( "count", mCount );
            info.AddValue ( "type", mListType );
            info.AddValue ( "memberArray", mMemberArray );
        }
        #endregion

        #region IDeserializationCallback members

        /// <summary>
        /// See <see cref="IDeserializationCallback" />.
        /// </summary>
        public void OnDeserialization ( Object sender )
        {
            // generate typed ITypedLoader container
            Type genericType = typeof( TypedLoader<> ).MakeGenericType( mListType.Parameter.DotNetType );
            // TypedLoader<T> must have a public parameterless constructor; if it has none,
            // GetConstructor returns null and the Invoke call throws.
            ITypedLoader typedLoader = (ITypedLoader)genericType.GetConstructor( mEmptyParam ).Invoke( mEmptyArg );

            // give the object instance a chance of deserialization
            IDeserializationCallback deserializationCallBack = mRealObject as IDeserializationCallback;
            // The list runs its own deserialization callback before items are loaded, so its
            // internal state is ready to accept Add and Deserialize.
            if ( deserializationCallBack != null )
            {
                deserializationCallBack.OnDeserialization ( sender );
            }

            // deserialize object
            typedLoader.Load( mMemberArray, mRealObject, mListType.Parameter, mCount );
        }
        #endregion

        #region IObjectReference members

        /// <summary>
        /// On restore the formatter swaps this holder for the list it returns, so other objects in
        /// the graph point to the list itself rather than to this serializer.
        /// </summary>
        [SecurityPermission ( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        public Object GetRealObject ( StreamingContext context )
        {
            return mRealObject;
        }
        #endregion

        #region nested types

        /// <summary>
        /// T is the named-values type of one list element; Load casts the destination to
        /// IUniformValuesList&lt;T&gt;, which throws if the runtime list has a different element
        /// type.
        /// </summary>
        private class TypedLoader<T> : ITypedLoader where T : NVPrimitiveNamedValues
        {
            public TypedLoader()
            {
                // nothing to do
            }

            public void Load ( byte[] source, IUniformValuesListBase destination, TypeInfo type, Int32 count )
            {
                // we create a default value and clone it according to the desired count
                T defaultValue = (T)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues( type );

                // downcast to list object with desired count
                IUniformValuesList<T> list = (IUniformValuesList<T>)destination;

                // Adds count - 1 clones and then the original default, so the list ends with
                // exactly count items and each one is a separate instance; a count of zero or less
                // adds nothing.
                for ( Int32 index = 0; index < count - 1; index++ )
                {
                    list.Add ( (T)defaultValue.Clone() );
                }
                // add item.
                if ( count > 0 )
                {
                    // The original default value fills the last slot, which saves one clone;
                    // clones must be made before this point so that none of them copies a value
                    // the list already holds.
                    list.Add ( defaultValue );
                }

                // deserialize values
                using ( Stream stream = new MemoryStream ( source ) )
                {
                    PrimitiveNamedValuesDeserializer deserializer = new PrimitiveNamedValuesDeserializer( stream );
                    list.Deserialize ( deserializer );
                }
            }
        }

        private interface ITypedLoader
        {
            void Load ( byte[] source, IUniformValuesListBase destination, TypeInfo type, Int32 count );
        }
        #endregion

        #region constants

        private static readonly Type [] mEmptyParam = new Type[0];
        private static readonly Object [] mEmptyArg = new Object[0];
        #endregion

        #region private methods

        /// <summary>
        /// Returns its argument so that it can be called inside the constructor chain, which lets a
        /// null list fail before MemberType is read.
        /// </summary>
        private static IUniformValuesListBase CheckNull ( IUniformValuesListBase toSerialize )
        {
            if ( toSerialize == null )
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("toSerialize");
            }
            return toSerialize;
        }
        #endregion

        #region fields

        /// <summary>Serialized list type.</summary>
        private TypeInfo mListType;
        /// <summary>Serialized element count.</summary>
        private Int32 mCount;
        /// <summary>Serialization byte buffer.</summary>
        private Byte [] mMemberArray;
        /// <summary>Object holder property for deserialization process.</summary>
        [NonSerialized]
        private IUniformValuesListBase mRealObject;
        #endregion
    }
}

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
    /// <summary>
    /// The implementation of a local Iterator/IEnumerator adaptor for uniform <see cref="IEnumerator{V}"/> proxies. 
    /// The caller should unmarshal the incoming remote proxy <see cref="IRemoteUniformMutator{E,V}"/> into the the 
    ///  argument <c>remote</c> as per the RemoteCall Conventions. 
    /// </summary>
    public abstract class LocalMutatorIteratorBase : LocalIteratorBase
    {
        #region Constructors ......................................

        /// <summary>
        /// Call to initialize a new API mutator adaptor
        /// </summary>
        /// <param name="iteratedType">The type info instance related to the iterator and its iterated type</param>
        /// <param name="remote">The iterator proxy</param>
        protected LocalMutatorIteratorBase(TypeInfo iteratedType, IRemoteUniformMutator remote)
            : base(iteratedType, remote, false)
        {
        }

        /// <summary>
        /// Used for creating a partially initialized local instance using the serialization constructor. 
        /// Use <see cref="Initialize"/> to fully initialize the object. 
        /// </summary>
        /// <param name="info">Serialization data</param>
        /// <param name="context">The serialization context</param>
        protected LocalMutatorIteratorBase(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context, false)
        {
        }

        #endregion

        #region Attributes ........................................

        /// <summary>
        /// Private accessor for the remote mutator proxy
        /// </summary>
        /// <remarks>
        /// <para>
        /// For internal use only. This is an end-user API with dynamic
        /// type checking because the compiler cannot suport all the correct
        /// type relations at compile time.
        /// </para>
        /// <para>
        /// <b>2006-04-29:</b> The remote call convention now allows all remote proxies to be implemented as local instances, and
        ///  therefore simply casting the remote instance should not cause any problems
        /// </para>
        /// </remarks>
        protected IRemoteUniformMutator RemoteMutator
        {
            // A null Remote casts to null. Any other object that is not an IRemoteUniformMutator
            // makes this cast throw InvalidCastException, so Remote must hold the mutator proxy
            // given to the constructor.
            get { return (IRemoteUniformMutator)Remote; }
        }

        /// <summary>
        /// Proxy the remote mutator's <see cref="IUniformMutator{V}.HasNext"/> locally
        /// </summary>
        protected override bool RemoteHasNext
        {
            // Nothing is cached, so every read asks the proxy again. If RemoteMutator is null,
            // this line throws a NullReferenceException.
            get { return RemoteMutator.HasNext; }
        }

        #endregion
    }
}

/*
 * Typed local view of a remote iterator. Each read first checks the iterator state, then fetches
 * from the remote side and casts the result to T. Any failure during a fetch, including a failed
 * cast, aborts the iterator before the exception is rethrown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

using SelviZa.ApiFramework.Core.Utilities;
#endregion

namespace SelviZa.ApiFramework.Core.Utilities
{
    [Serializable, ValueTypeInterfaceTypeInfo(ClassPrefix = "com")]
    public class LocalIterator<T> : LocalNonMutableIteratorBase, IVIterator<T>
    {
        #region Private

        protected T InnerGetNext()
        {
            try
            {
                return (T)RemoteIterator.GetNext();
            }
            catch (Exception)
            {
                Abort();
                // A bare throw keeps the original stack trace after aborting.
                throw;
            }
        }

        protected IList<T> InnerGetMultiNext(int count)
        {
            IList<T> values;

            try
            {
                values = (IList<T>)RemoteIterator.GetMultiNext(count);
            }
            catch (Exception)
            {
                Abort();
                throw;
            }

            // A short batch signals the end: asking for 10 and getting 7 marks the iterator done.
            if (values.Count < count) SetStateDone();

            return values;
        }

        #endregion

        #region Public Interface

        public LocalIterator(
            TypeInfo iteratedType,
            IRemoteIterator remote)
            : base(iteratedType, remote)
        {
        }

        /// <summary>
        /// Deserialization constructor, which leaves all state restoration to the base constructor.
        /// </summary>
        public LocalIterator(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public virtual T GetNext()
        {
            CheckGetState();
            return InnerGetNext();
        }

        public virtual IList<T> GetMultiNext(int count)
        {
            CheckGetState();
            return InnerGetMultiNext(count);
        }
        #endregion
    }
}

/*
 * Presents one field of every member in a source uniform values list as a read-only list of that
 * field's values. Each read goes back to the source and applies the getter delegate to the member
 * and the field position fixed at construction, so nothing is cached and Count follows the
 * source's Count. Every mutating member throws NotSupportedException. Cloning hands the slice and
 * its type info to a CopyList, and serialization writes the values through
 * ValueTypeCollectionSerializer.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;

#endregion

namespace SelviZa.ApiFramework.Core.Utilities
{
    [Serializable]
    internal class SliceList<TSourceMember, TMember> : IList<TMember>, ICloneable, ITruncatable, ISerializable where TSourceMember : NVPrimitiveNamedValues
    {
        /// <summary>
        /// Receives a source member and the stored field position and returns that field's value,
        /// so the caller's delegate picks which typed read is used.
        /// </summary>
        public delegate TMember Getter(TSourceMember s, int index);

        private IUniformValuesList<TSourceMember> mSource;
        private int mIndex;
        private Getter mGetter;
        private TypeInfo mType;

        protected TypeInfo Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// index must name an existing field of the source's member type, because the field's type
        /// builds the list type info here.
        /// </summary>
        public SliceList(IUniformValuesList<TSourceMember> source, int index, Getter getter)
        {
            mSource = source;
            mIndex = index;
            mGetter = getter;
            // For a field whose type name is "int", the lookup name ends in "ValuesList< int >",
            // and Parameter is then set to the field's own type info.
            string pname = source.MemberType.Fields[index].Type.TypeName;
            mType = TypeInfoFactory.GetTypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< " + pname + " >");
            mType.Parameter = source.MemberType.Fields[index].Type;
        }

        #region IList<MemberType> Members

        public TMember this[int index]
        {
            // Each read fetches the source member at this position and then the stored field from
            // it, so changes in the source show up at once.
            get { return mGetter(mSource[index], mIndex); }

            set
            {
                throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
            }
        }

        /// <summary>
        /// Linear scan through the enumerator that returns the first matching position, or -1 if
        /// none; for values [3, 5, 5], looking up 5 gives 1.
        /// </summary>
        public int IndexOf(TMember item)
        {
            int i = -1, k = 0;
            foreach (var o in this)
            {
                if (o.Equals(item))
                {
                    i = k;
                    break;
                }
                ++k;
            }
            return i;
        }

        public void Insert(int index, TMember item)
        {
            throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
        }

        public void RemoveAt(int index)
        {
            throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
        }

        #endregion

        #region ICollection<MemberType> Members

        public int Count
        {
            get
            {
                return mSource.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        public void Add(TMember item)
        {
            throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
        }

        public void Clear()
        {
            throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
        }

        public bool Contains(TMember item)
        {
            return IndexOf(item) >= 0;
        }

        /// <summary>
        /// Writes Count values starting at arrayIndex, so the array needs that much room past it.
        /// </summary>
        public virtual void CopyTo(TMember[] array, int arrayIndex)
        {
            foreach (var o in this)
            {
                array[arrayIndex] = o;
                ++arrayIndex;
            }
        }

        public bool Remove(TMember item)
        {
            throw SyroNo<NotSupportedException>.ConstructFromResource(StringTable.ReadonlyCollection);
        }

        #endregion

        #region IEnumerable<MemberType> Members

        /// <summary>
        /// Wraps the source's enumerator: moving, resetting and disposing are forwarded to it, and
        /// Current applies the getter to the source's current member.
        /// </summary>
        private class InnerEnumerator : IEnumerator<TMember>
        {
            private IEnumerator<TSourceMember> master_;
            private SliceList<TSourceMember, TMember> owner_;

            public InnerEnumerator(SliceList<TSourceMember, TMember> owner)
            {
                owner_ = owner;
                master_ = owner.mSource.GetEnumerator();
            }

            #region IEnumerator<MemberType> Members

            public TMember Current
            {
                get { return owner_.mGetter(master_.Current, owner_.mIndex); }
            }

            #endregion

            #region IDisposable Members

            public bool MoveNext()
            {
                return master_.MoveNext();
            }

            public void Reset()
            {
                master_.Reset();
            }

            public void Dispose()
            {
                master_.Dispose();
            }

            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return (object)owner_.mGetter(master_.Current, owner_.mIndex); }
            }

            #endregion
        }

        public IEnumerator<TMember> GetEnumerator()
        {
            return new InnerEnumerator(this);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// The clone is a CopyList built from this slice and its type info, not another SliceList.
        /// </summary>
        public virtual object Clone()
        {
            return new CopyList<TMember>(this, Type);
        }

        protected IUniformValuesList<TSourceMember> Source
        {
            get { return mSource; }
        }

        protected int Index
        {
            get { return mIndex; }
        }

        #endregion

        #region ISerializable Members

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // SetType records ValueTypeCollectionSerializer as the type to build on
            // deserialization, so a deserialized slice comes back as that type rather than a
            // SliceList.
            ValueTypeCollectionSerializer serializer = new ValueTypeCollectionSerializer(this, Count, mType);
            info.SetType(typeof(ValueTypeCollectionSerializer));
            serializer.GetObjectData(info, context);
        }

        #endregion
    }
}

/*
 * Specializes the least-recently-used map for values that must be disposed. Create wraps each
 * stored value in an ElementDisposable, and Destroy disposes that wrapper, which in turn disposes
 * the value. The wrapper keeps a flag, so a value is disposed at most once, whether through
 * Dispose or through the finalizer.
 */
using System;
using System.Collections.Generic;
using SelviZa.PrivateUtilities;
using SelviZa.Exceptions;

namespace SelviZa.Toolkits.Rendering
{
    class LRUMapDisposable<TKey, TValue> : LRUMap<TKey, TValue>
        where TValue : IDisposable
    {
        public LRUMapDisposable(long capacity) : base(capacity) 
        {}

        public LRUMapDisposable(long capacity, IEqualityComparer<TKey> comp) 
            : base(capacity, comp)
        {}

        /// <summary>
        /// The cast assumes that every element handed here was made by Create below; an element of
        /// another SizedElement type would throw InvalidCastException.
        /// </summary>
        protected override void Destroy(Element<TValue> e)
        {
            ((ElementDisposable)e).Dispose();
        }

        protected override SizedElement<TValue> Create(TKey key, TValue value, long size)
        {
            return new ElementDisposable(key, value, size);
        }

        protected class ElementDisposable : SizedElement<TValue>, IDisposable
        {
            private bool _IsDisposed;

            public ElementDisposable(TKey key, TValue value, long size)
                : base(key, value, size)
            { }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (!_IsDisposed)
                {
                    // release UNmanaged - if it exists
                    var val = this.Value;
                    val.Dispose();
                }
                _IsDisposed = true;
            }

            ~ElementDisposable()
            {
                Dispose(false);
            }
        }
    }
}

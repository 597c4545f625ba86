/*
 * Holds assembly mapping entries from a configuration file, keyed by assembly name, and exposes
 * them as a typed sequence of IAssemblyMapping. The configuration framework calls CreateNewElement
 * to build each entry and GetElementKey to key it. The add, remove and clear map mode governs how
 * entries are merged. Typed enumeration wraps the base collection's untyped enumerator and casts
 * each item as it is read.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    public class AssemblyMappingElementCollection : ConfigurationElementCollection, IEnumerable<IAssemblyMapping>
    {
        #region Populate per documentation customization points

        protected override ConfigurationElement CreateNewElement()
        {
            // Each element must also implement IAssemblyMapping, because GetElementKey and the
            // typed enumerator cast to that interface and an InvalidCastException would follow
            // otherwise.
            return new AssemblyMappingConfigurationSection();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Entries are keyed by AssemblyName, so two entries with the same name collide.
            return ((IAssemblyMapping)element).AssemblyName;
        }

        #endregion

        protected override bool ThrowOnDuplicate
        {
            // With true, the base collection reports a second add of an existing key as an error
            // instead of letting it replace the first.
            get { return true; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        #region IEnumerable<IAssemblyMapping> Members

        IEnumerator<IAssemblyMapping> IEnumerable<IAssemblyMapping>.GetEnumerator()
        {
            // foreach over the IEnumerable<IAssemblyMapping> view gets typed items and a
            // disposable enumerator, while the non-generic base enumerator still does the walking.
            return new Enumerator(GetEnumerator());
        }

        #endregion

        #region Nested Classes
        /// <summary>
        /// Wrapper since we are dependent on the contract that "GetEnumerator" returns
        /// a class that implements <see cref="System.Collections.Generic.IEnumerator{T}"/>
        /// </summary>
        /// <remarks>
        /// This sort of construct is customary.  The C# compiler can then issue a
        /// using statement with the returned object.
        /// </remarks>
        private sealed class Enumerator : IEnumerator<IAssemblyMapping>
        {
            private System.Collections.IEnumerator _Source;

            private void CheckClosed()
            {
                if (null == _Source)
                {
                    throw SyroNo<ObjectClosedException>.ConstructFromResource(
                        StringTable.ObjectClosed);
                }
            }

            public Enumerator(System.Collections.IEnumerator source)
            {
                _Source = source;
            }


            #region IEnumerator<IAssemblyMapping> Members

            public IAssemblyMapping Current
            {
                // Casts on every read, so an element that does not implement the interface fails
                // here rather than when it is loaded.
                get { return (IAssemblyMapping)_Source.Current; }
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                // Disposes the underlying enumerator only if it supports IDisposable, then drops
                // the reference.
                IDisposable removeEnumerator = _Source as IDisposable;

                if (null != removeEnumerator)
                {
                    removeEnumerator.Dispose();
                }
                _Source = null;
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get { return _Source.Current; }
            }

            public bool MoveNext()
            {
                return _Source.MoveNext();
            }

            public void Reset()
            {
                _Source.Reset();
            }

            #endregion
        }

        #endregion
    }
}

/*
 * Keeps identifiers in insertion order for enumeration while answering Contains through a
 * dictionary lookup.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Servers {
    internal class OrderedIdentifiers : IEnumerable <Identifier>, ICloneable {
        private IDictionary <Identifier, Int32> _ByIdentifier = new Dictionary <Identifier, Int32> ();
        private IList <Identifier> _ByIndex = new List <Identifier> ();

        public Boolean Contains (Identifier id) {
            return _ByIdentifier.ContainsKey (id);
        }

        public void Add (Identifier id) {
            Int32 index = _ByIndex.Count;
            _ByIndex.Add (id);
            // A duplicate is appended again and its dictionary entry moves to the newest index:
            // adding A, B, A gives the list A, B, A and maps A to 2, B to 1.
            _ByIdentifier [id] = index;
        }

        public IEnumerator<Identifier> GetEnumerator () {
            return _ByIndex.GetEnumerator ();
        }

        public Object Clone () {
            OrderedIdentifiers clone = (OrderedIdentifiers) MemberwiseClone ();
            // MemberwiseClone alone would share both collections, so fresh copies keep Add on the
            // clone from changing the original.
            clone._ByIndex = new List <Identifier> (_ByIndex);
            clone._ByIdentifier = new Dictionary <Identifier, Int32> (_ByIdentifier);
            return clone;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator () {
            return GetEnumerator ();
        }
    }
}

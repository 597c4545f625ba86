/*
 * Wraps a byte list as a dictionary key. The hash is computed once in the constructor by XOR-ing
 * byte hash codes, and equality compares lengths and then every byte in order, so equal lists give
 * equal keys.
 */
using System.Collections.Generic;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer
{
    /// <summary>
    /// Internal block Id. Allows easy comparison with fast hash
    /// </summary>
    public class BlockId
    {
        public BlockId(IList<byte> id)
        {
            _Id = id;

            // Calculate nice hashcode here, as we might call this a lot afterwards internally
            if (_Id.Count == 0)
            {
                _Hashcode = 0;
                return;
            }

            var temp = _Id[0].GetHashCode();
            // The loop starts at index 1 because element 0 already seeds temp, and it stops at
            // count - 1.
            for (int index = 1, count = _Id.Count; index < count - 1; index++)
            {
                temp ^= _Id[index].GetHashCode();
            }

            _Hashcode = temp;
        }

        public IList<byte> Id
        {
            get { return _Id; }
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var check = obj as BlockId;
            if (check == null)
            {
                return false;
            }

            // Lists of different length are never equal, which also covers comparing against an
            // empty id.
            if (_Id.Count != check._Id.Count)
            {
                return false;
            }

            for (var index = 0; index < _Id.Count; index++)
            {
                if (_Id[index] != check._Id[index])
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            return _Hashcode;
        }

        private readonly IList<byte> _Id;
        private readonly int _Hashcode;
    }
}

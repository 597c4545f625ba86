/*
 * Remembers which pairs of objects have been seen, so that a recursive comparison can stop on
 * cycles or on pairs it has already visited. mKnown maps one object of each pair to an inner table
 * of its partners. IsKnownPair both answers and records: the first call for a pair returns false
 * and stores it, and later calls for that pair, in either argument order, return true.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core
{
    class ComparisonVisitor
    {
        /// <summary>
        /// Outer table, keyed by the member of each pair with the larger identity hash; each value
        /// is a Hashtable of partner objects.
        /// </summary>
        Hashtable mKnown = new Hashtable(new IdentityEqualityComparer());

        public ComparisonVisitor()
        {
        }

        /// <summary>
        /// Checks whether pair of object references is already known.
        /// </summary>
        /// <param name="objectA">reference to first object</param>
        /// <param name="objectB">reference to second object</param>
        /// <returns>true if pair is already known, otherwise false</returns>
        public bool IsKnownPair(object objectA, object objectB)
        {
            // check for easy cases first
            bool result = true;
            // The same reference, including two nulls, counts as known and is never recorded.
            if (Object.ReferenceEquals(objectA, objectB))
            {
                return true;
            }
            else if (objectA == null || objectB == null)
            {
                // A pair with exactly one null is never stored and always reported as unknown.
                return false;
            }

            // sort references by the hash code of the objects
            int hashA = RuntimeHelpers.GetHashCode(objectA);
            // RuntimeHelpers.GetHashCode ignores any overridden GetHashCode, so the ordering
            // depends on identity, not on object state.
            int hashB = RuntimeHelpers.GetHashCode(objectB);
            object temp;
            int tempHash;
            // Swapping so objectA has the larger hash makes (x, y) and (y, x) use the same entry;
            // with hashes 7 and 3, the object hashing to 7 becomes the key whichever order the
            // call used.
            if (hashB > hashA)
            {
                temp = objectA;
                objectA = objectB;
                objectB = temp;
                tempHash = hashA;
                hashA = hashB;
                hashB = tempHash;
            }

            Hashtable list = (Hashtable)mKnown[objectA];
            if (list != null)
            {
                result = (list[objectB] != null);
            }
            else
            {
                result = false;
            }

            if (!result)
            {
                // remember
                if (list == null)
                {
                    list = new Hashtable(new IdentityEqualityComparer());
                    mKnown[objectA] = list;
                }
                list[objectB] = objectB;

                // Equal hashes give no ordering, so the pair is stored in both directions and a
                // later call with swapped arguments still finds it.
                if (hashA == hashB)
                {
                    list = (Hashtable)mKnown[objectB];
                    if (list == null)
                    {
                        list = new Hashtable(new IdentityEqualityComparer());
                        mKnown[objectB] = list;
                    }
                    list[objectA] = objectA;
                }
            }

            return result;
        }
    }

}

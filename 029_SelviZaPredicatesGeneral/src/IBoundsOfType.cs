using SelviZa.Exceptions;
using SelviZa.Predicates;
using ContainmentTestArgumentException = SelviZa.Exceptions.IllegalArgumentException;

using StringTable = SelviZa.Predicates.General.Res.StringTable;

namespace SelviZa.Predicates.General
{
    /// <summary>
    /// Adds a per-value membership test to the set-to-set containment tests in IBounds.
    /// </summary>
    public interface IBoundsOfType<T> : IBounds
    {

        /// <summary>
        /// True if this instance contains or intersects the bound value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        bool Contains(T value);
    }
}

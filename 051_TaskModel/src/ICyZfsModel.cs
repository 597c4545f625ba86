/*
 * Holds the ZFS filter settings: a filter list, an include flag that can also be set from text,
 * and a hint filter string.
 */
using System.Collections.Generic;
using System.Reflection;

namespace TaskModel
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public interface ICyZfsModel
    {
        string GetHintFilter();
        IList<ZfsFilter> Filter { get; }
        bool IncludeZfs { get; set; }
        void IncludeZfsFromString(string value);
    }
}

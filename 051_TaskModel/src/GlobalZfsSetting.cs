/*
 * Keeps one process-wide set of filter settings: five ZfsFilter entries for the models 4500, 6000,
 * 6100, 6200 and 7000, plus a flag saying whether they are included. CyGlobalZfsSettingFactory
 * creates the only instance in a static field and returns that same object to every caller, so a
 * change made through it is seen everywhere.
 */
using System;
using System.Collections.Generic;

namespace TaskModel
{
    class GlobalZfsSetting : ICyZfsModel
    {
        IList<ZfsFilter> _Filter;
        bool _IncludeZfs;

        public GlobalZfsSetting()
        {
            _IncludeZfs = false;
            _Filter = new List<ZfsFilter>(5);
            Filter.Add(new ZfsFilter(4500));
            Filter.Add(new ZfsFilter(6000));
            Filter.Add(new ZfsFilter(6100));
            Filter.Add(new ZfsFilter(6200));
            Filter.Add(new ZfsFilter(7000));
        }

        /// <summary>
        /// Joins the five FilterSettings strings with tabs, in list order. Indexes 0 to 4 are read
        /// directly, so the list must keep at least five entries.
        /// </summary>
        public string GetHintFilter()
        {
            return Filter[0].FilterSettings + "\t"
                + Filter[1].FilterSettings + "\t"
                + Filter[2].FilterSettings + "\t"
                + Filter[3].FilterSettings + "\t"
                + Filter[4].FilterSettings;
        }
        /// <summary>
        /// Filter
        /// </summary>
        public IList<ZfsFilter> Filter { get { return _Filter; } }

        /// <summary>
        /// In Xml speichern ?
        /// </summary>
        public Boolean IncludeZfs { get { return _IncludeZfs; }
            set {  _IncludeZfs = value; }
        }
        
        public void IncludeZfsFromString(String value)
        {
            // TryParse sets the flag to false when value is not a Boolean string.
            Boolean.TryParse(value, out _IncludeZfs);
        }
    }

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CyGlobalZfsSettingFactory 
    {
        private static ICyZfsModel _GlobalZfsSetting = new GlobalZfsSetting();
        public static ICyZfsModel GetGlobalZfsSetting() 
        {
            return _GlobalZfsSetting;
        }
    }
}

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// The names of the length unit a point cloud's coordinates are in.
    /// </summary>
    public class UnitsInfo
    {
        public UnitsInfo(string name, string pluralName, string abbreviation)
        {
            _Name = name;
            _PluralName = pluralName;
            _Abbreviation = abbreviation;
        }

        /// <summary>The unit's name, e.g. "meter".</summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>The unit's plural name, e.g. "meters".</summary>
        public string PluralName
        {
            get { return _PluralName; }
        }

        /// <summary>The unit's abbreviation, e.g. "m".</summary>
        public string Abbreviation
        {
            get { return _Abbreviation; }
        }

        private readonly string _Name;
        private readonly string _PluralName;
        private readonly string _Abbreviation;
    }
}

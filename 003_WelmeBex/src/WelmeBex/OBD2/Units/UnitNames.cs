/*
 * Holds a unit's metric and English full names and their short names. The two-argument constructor
 * reuses the full names as the short names, so new UnitNames("mA", "mA") reports "mA" from all
 * four properties.
 */
namespace WelmeBex.OBD2.Units

{
    public partial class UnitNames
    {
        private readonly string _metricName;
        private readonly string _englishName;
        private readonly string _metricShortName;
        private readonly string _englishShortName;

        /// <summary>
        /// Passing null for both names leaves the short names null too.
        /// </summary>
        public UnitNames(string metricName, string englishName)
            : this(metricName, englishName, metricName, englishName)
        {
        }

        public UnitNames(string metricName, string englishName, string metricShortName, string englishShortName)
        {
            _metricName = metricName;
            _englishName = englishName;
            _metricShortName = metricShortName;
            _englishShortName = englishShortName;
        }

        public string MetricShortName => _metricShortName;

        public string EnglishShortName => _englishShortName;

        public string EnglishName
        {
            get { return _englishName; }
        }

        public string MetricName
        {
            get { return _metricName; }
        }

        /// <summary>
        /// A shared instance with all four names null, the same values that new UnitNames(null,
        /// null) gives.
        /// </summary>
        internal static readonly UnitNames Empty = new UnitNames(null, null);
    }
}

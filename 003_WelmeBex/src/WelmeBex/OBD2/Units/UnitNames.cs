namespace WelmeBex.OBD2.Units

{
    public partial class UnitNames
    {
        private readonly string _metricName;
        private readonly string _englishName;

        /// <summary>
        /// Name shown when the English unit system is selected; may be null, as in the Empty
        /// instance.
        /// </summary>
        public string EnglishName
        {
            get { return _englishName; }
        }

        public string MetricName
        {
            get { return _metricName; }
        }

        /// <summary>
        /// Shared placeholder for groups that have no name in a form; both names are null, so
        /// callers must handle null rather than an empty string.
        /// </summary>
        internal static readonly UnitNames Empty = new UnitNames(null, null);
    }
}

using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using System;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Base class for converters that turn response bytes, or a single numeric value, into a
    /// decoded PID response.
    /// </summary>
    internal abstract partial class PIDConverter
    {
        internal int ExpectedDataLength
        {
            get => this.expectedDataLength;
        }

        /// <summary>
        /// Responses shorter than this length cannot be converted, while variable-length converters
        /// may accept data below ExpectedDataLength.
        /// </summary>
        internal int MinAllowedDataLength
        {
            get => this.minAllowedDataLength;
        }

        internal virtual bool IsVariableLength
        {
            get;
        }

        public abstract PIDResult Convert(ReadOnlySpan<byte> data, DateTime time, UnitSystem unitSystem, ConverterOptions options);

        private readonly int expectedDataLength;

        private readonly int minAllowedDataLength;

        protected PIDConverter(int expectedDataLength, int minAllowedDataLength)
        {
            this.expectedDataLength = expectedDataLength;
            this.minAllowedDataLength = minAllowedDataLength;
        }

        /// <summary>
        /// The PID that holds this converter; its unit group gives the English scale and names.
        /// </summary>
        internal PID Owner { get; set; }

        /// <summary>
        /// Multiplies a metric value to give the English one, after which EnglishOffset is added.
        /// </summary>
        internal double ToEnglishScaleFactor => this.ToEnglish(1) - this.ToEnglish(0);

        internal double EnglishOffset => this.ToEnglish(0);

        /// <summary>
        /// The unit names of the owner's group in the given system.
        /// </summary>
        internal string[] UnitNames(UnitSystem unitSystem)
        {
            UnitGroup group = this.Owner?.UnitGroup;
            Unit unit = unitSystem != null && unitSystem.IsEnglish(group) && group?.English != null ? group.English : group?.Metric;
            return [unit?.Name ?? string.Empty];
        }

        private double ToEnglish(double metric)
        {
            Unit english = this.Owner?.UnitGroup?.English;
            return english == null ? metric : english.ConvertFromMetric(metric);
        }

        /// <summary>
        /// A numeric response of the owner, stamped with the time and shown in the unit system.
        /// </summary>
        internal virtual GenericPIDResponse Convert(PID pid, DateTime time, double value, UnitSystem unitSystem)
        {
            return new PIDResponse(pid, time, value) { UnitSystem = unitSystem };
        }
    }
}

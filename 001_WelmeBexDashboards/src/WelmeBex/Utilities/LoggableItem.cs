using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Utilities
{
    /// <summary>
    /// A value that can be logged and shown: one PID and its latest reading.
    /// </summary>
    public class LoggableItem
    {
        private const string PidTypeAttribute = "pidtype";
        private const string UniqueIdAttribute = "uniqueid";
        private const string TitleAttribute = "title";

        public LoggableItem(PID pid)
        {
            PID = pid;
            Title = pid.ShortDescription;
        }

        public PID PID { get; }

        public string Title { get; set; }

        public string Units { get; private set; } = string.Empty;

        public double Value { get; set; }

        /// <summary>
        /// The name of the PID's unit in the provider's unit system; empty for a PID without units.
        /// </summary>
        public string GetTextUnits(IUnitSystemProvider unitSystemProvider) => PID.Converter?.UnitNames(unitSystemProvider.UnitSystem)[0] ?? string.Empty;

        public bool HasUnitsName => PID.UnitGroup?.Metric is not null;

        /// <summary>
        /// The kind of quantity the item measures; a gauge keeps its range while it stays the same.
        /// </summary>
        public UnitGroup LoggableItemNumericalType => PID.UnitGroup;

        public bool IsVisible { get; set; } = true;

        /// <summary>
        /// Half a step of the last decimal place shown.
        /// </summary>
        public double Epsilon => Math.Pow(10, -PID.NumberOfDecimalPlaces) / 2;

        public double MinimumValue => PID.Bounds?.Metric.Min ?? 0;

        public double MaximumValue => PID.Bounds?.Metric.Max ?? 0;

        public bool OutOfRange(double value) => value < MinimumValue || value > MaximumValue;

        /// <summary>
        /// With all decimals, the PID's own number of decimal places; else a whole number.
        /// </summary>
        public string FormatValue(double value, bool allDecimals = false) =>
            value.ToString("F" + (allDecimals ? PID.NumberOfDecimalPlaces : 0), CultureInfo.CurrentCulture);

        public void DeflateAverageValue() => Value = 0;

        /// <summary>
        /// Takes the response's units when it answers this item's PID; the gauge that shows the
        /// item sets its value.
        /// </summary>
        public bool SetPIDResponse(PIDResponse pidResponse)
        {
            if (pidResponse.PID != PID)
            {
                return false;
            }

            Units = pidResponse.UnitName;
            return true;
        }

        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteAttributeString(PidTypeAttribute, PID.PIDType.ToString());
            writer.WriteAttributeString(UniqueIdAttribute, PID.UniqueId?.Value ?? PID.Number.ToString(cultureInfo));
            writer.WriteAttributeString(TitleAttribute, Title);
        }

        /// <summary>
        /// SAE PIDs are found by their number, user and GPS PIDs by their id; an item of another kind
        /// of PID reads as null.
        /// </summary>
        public static LoggableItem FromXml(XmlElement reader)
        {
            if (reader is null || !Enum.TryParse(reader.GetAttribute(PidTypeAttribute), out PIDType pidType) || pidType is not (PIDType.SAE or PIDType.AdvancedUser or PIDType.Gps))
            {
                return null;
            }

            var uniqueId = new WelmeBex.OBD2.Parameters.UniqueId(reader.GetAttribute(UniqueIdAttribute));
            PID pid = pidType == PIDType.AdvancedUser ? UserPIDManager.Find(uniqueId)
                : pidType == PIDType.Gps ? new PID[] { PID.GPSLatitude, PID.GPSLongitude }.FirstOrDefault(gps => gps.UniqueId.Equals(uniqueId))
                : PID.SAE.Find(int.Parse(reader.GetAttribute(UniqueIdAttribute), CultureInfo.InvariantCulture));
            return pid is null ? null : new LoggableItem(pid) { Title = reader.GetAttribute(TitleAttribute) ?? pid.ShortDescription };
        }
    }
}

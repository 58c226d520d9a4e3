/*
 * Defines the adapter's own readings, here only its supply voltage: the constructor builds that
 * reading with a 0 to 24 volt range and a converter that turns the adapter's text reply into a
 * number, and All hands it out.
 */
using System.Collections.Generic;
using System.Globalization;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters
{
    public class AdapterPIDs
    {
        public readonly AdapterPID AdapterVoltage;

        public IEnumerable<AdapterPID> All
        {
            get
            {
                // All is lazy and yields the field itself, so each added adapter reading needs its
                // own yield here too.
                yield return AdapterVoltage;
            }
        }

        internal AdapterPIDs()
        {
            AdapterVoltage = new AdapterPID(Names.AdapterVoltage, 0, new VoltageConverter(), UpdatePriority.MediumHigh, UnitCategory.Volts, new UnitedBounds(new Bounds(0, 24)));
        }

        /// <summary>
        /// The adapter's answer to ATRV, such as 12.6V.
        /// </summary>
        private sealed class VoltageConverter : BaseAdapterPIDConverter
        {
            protected override PIDResult convertCore(string hex, DateTime timeStamp)
            {
                // Trim drops surrounding whitespace, then a trailing V or v goes, and the
                // invariant culture keeps the dot as decimal point: " 12.6V" becomes 12.6. Text
                // that is still not a number makes double.Parse throw.
                return new PIDResult(new GenericPIDResponse[] { new PIDResponse(this.Owner, timeStamp, double.Parse(hex.Trim().TrimEnd('V', 'v'), CultureInfo.InvariantCulture)) });
            }
        }

		private static class Names
		{
			internal static readonly string AdapterVoltage = "Adapter Voltage";
		}
    }
}

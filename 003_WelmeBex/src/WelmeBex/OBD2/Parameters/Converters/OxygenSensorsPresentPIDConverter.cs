using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes which oxygen sensors are present: PID 13 for two banks of four sensors, PID 1D for
    /// four banks of two.
    /// </summary>
    internal class OxygenSensorsPresentPIDConverter : BaseConverter
    {
        internal OxygenSensorsPresentPIDConverter()
            : base(1)
        {
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            return new PIDResult(this.Owner.Number == 0x1D
                ? new OxygenSensorsPresentPIDResponse2(this.Owner, timeStamp, bytes[0])
                : new OxygenSensorsPresentPIDResponse(this.Owner, timeStamp, bytes[0]));
        }
    }
}

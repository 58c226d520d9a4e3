using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes monitor status since the trouble codes were cleared.
    /// </summary>
    internal class MonitorStatusSinceCodesCleared01Converter : BaseGenericConverter
    {
        internal MonitorStatusSinceCodesCleared01Converter()
            : base(4)
        {
        }

        internal override bool IsVariableLength
        {
            get => false;
        }

        /// <summary>
        /// The four bytes of PID 01: the MIL and stored code count, then the monitor status.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            return new PIDResult(new MonitorStatusInfoPIDResponse(PID.SAE.MonitorStatusSinceCodesCleared01, timeStamp, new MonitorStatusInfo(bytes.ToArray())));
        }
    }
}

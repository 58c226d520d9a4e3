using System;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes monitor status for the current drive cycle.
    /// </summary>
    internal class MonitorStatusThisDriveCycleConverter : BaseGenericConverter
    {
        internal MonitorStatusThisDriveCycleConverter()
            : base(4)
        {
        }

        internal override bool IsVariableLength
        {
            get => false;
        }

        /// <summary>
        /// The four bytes of PID 41, laid out as PID 01 but with byte A unused.
        /// </summary>
        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            return new PIDResult(new MonitorStatusPIDResponse(PID.SAE.MonitorStatusThisDriveCycle, timeStamp, new MonitorStatus01(bytes.ToArray())));
        }
    }
}

/*
 * Splits a fuel system status response into one or two FuelSystemStatusPIDResponse objects that
 * share the time stamp. Each object gets a raw status byte: byte A becomes FuelSystem1Status in
 * both branches, and byte B becomes FuelSystem2Status only when it is sent.
 */
using System;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Converters
{
    internal class FuelSystemStatusConverter : BaseConverter
    {
        /// <summary>
        /// Expected length 2 with a minimum of 1, so a single-byte reply yields only the fuel
        /// system 1 response.
        /// </summary>
        internal FuelSystemStatusConverter()
            : base(2, 1)
        {
        }

        internal override bool IsVariableLength
        {
            get => true;
        }

        protected override PIDResult convertCore(ReadOnlySpan<byte> bytes, DateTime timeStamp, ConverterOptions options)
        {
            // SAE J1979: A is fuel system 1's status bits, B, when sent, fuel system 2's.
            if (bytes.Length == 1)
            {
                return new PIDResult(new GenericPIDResponse[] { new FuelSystemStatusPIDResponse(PID.SAE.FuelSystem1Status, timeStamp, bytes[0]) });
            }
            // Bytes after the second are ignored.
            return new PIDResult(new GenericPIDResponse[] { new FuelSystemStatusPIDResponse(PID.SAE.FuelSystem1Status, timeStamp, bytes[0]), new FuelSystemStatusPIDResponse(PID.SAE.FuelSystem2Status, timeStamp, bytes[1]) });
        }
    }
}

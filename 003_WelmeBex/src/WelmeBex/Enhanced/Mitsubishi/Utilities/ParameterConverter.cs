/*
 * Turns response bytes into a value and display text for one Parameter. ASCII, hex and BCD values
 * are cut straight from the bytes. Every other type is read as a masked integer, which is then
 * matched to a state or scaled.
 */
using WelmeBex.Enhanced.Mitsubishi.Tables;
using WelmeBex.Enhanced.Common.Utilities;

namespace WelmeBex.Enhanced.Mitsubishi.Utilities
{
	internal class ParameterConverter
	{
		private readonly Parameter parameter;

		internal int ExpectedDataSize { get; }

		internal bool IsNumeric { get; }

		internal int BytePosition { get; }

		internal ParameterConverter(Parameter parameter)
		{
			this.parameter = parameter;
			// The number of bytes the response must hold. For example, BytePosition 2 with Size 2
			// needs 4.
			ExpectedDataSize = parameter.BytePosition + parameter.Size;
			IsNumeric = parameter.ParameterType == MitsubishiParameterType.Linear && parameter.DataType <= MitsubishiDataType.TwosComplement;
			BytePosition = parameter.BytePosition;
		}

		/// <summary>
		/// The parameter's bytes (masked, from BitPosition up) as a value: scaled for a linear
		/// parameter, with the text of its state for a state parameter, or shown as BCD, hex or ASCII.
		/// </summary>
		internal (double Value, string Display) Convert(ReadOnlySpan<byte> data)
		{
			// Clamped so that short data gives fewer bytes instead of throwing. For example, 3
			// bytes with BytePosition 2 and Size 2 yield one byte.
			var bytes = data.Slice(Math.Min(BytePosition, data.Length), Math.Max(0, Math.Min(parameter.Size, data.Length - BytePosition))).ToArray();
			switch (parameter.DataType)
			{
				case MitsubishiDataType.ASCII:
					return (0, System.Text.Encoding.ASCII.GetString(bytes).Trim('\0', ' '));
				case MitsubishiDataType.Hex:
					return (0, System.Convert.ToHexString(bytes));
				case MitsubishiDataType.BCD:
					var digits = System.Convert.ToHexString(bytes);
					// The hex digits are read as a decimal number, so bytes 0x12 0x34 give 1234.
					// Digits A to F, or no bytes at all, give 0.
					return (long.TryParse(digits, out var bcd) ? bcd : 0, digits);
			}

			var raw = RawValue.ReadMasked(data, BytePosition, parameter.Size, parameter.Mask, parameter.BitPosition, parameter.DataType != MitsubishiDataType.Unsigned, parameter.IsLittleEndian);
			if (parameter.ParameterType == MitsubishiParameterType.State)
			{
				return (raw, parameter.States?.FirstOrDefault(s => raw >= s.LowValue && raw <= s.HighValue)?.Display);
			}

			// For example, a raw value of 100 with ScaleFactor 0.5 and Offset -40 gives 10.
			return (raw * parameter.ScaleFactor + parameter.Offset, null);
		}
	}
}

/*
 * Decodes one Nissan parameter from a reply buffer into a ConversionResult. The constructor
 * indexes the states once, so Convert looks up exact states in a dictionary. It scans the list
 * only when span states exist.
 */
using System.Collections.Generic;
using WelmeBex.Enhanced.Nissan.Tables;
using WelmeBex.Enhanced.Common.Utilities;

namespace WelmeBex.Enhanced.Nissan.Utilities;

#pragma warning disable CA1416
internal class ParameterConverter
{
	internal int ExpectedDataSize => parameter.Size;
	
	internal bool IsNumeric => parameter.DataType == NissanDataType.Float;
	
	internal int BytePosition => parameter.BytePosition;
	
	readonly Parameter parameter;
	readonly Dictionary<long, string> stateLookupTable;
	readonly bool hasSpanStates;
	readonly ParameterState noMatchState;

	internal ParameterConverter(Parameter parameter)
	{
		this.parameter = parameter;
		var states = parameter.States ?? Array.Empty<ParameterState>();
		// When several exact states share a value, the first one in list order wins.
		stateLookupTable = states.Where(s => s.ValueType == ParameterStateValueType.ExactMatch).GroupBy(s => s.Value).ToDictionary(g => g.Key, g => g.First().Display);
		// This is false when States is null, so the span branch never reads a null list.
		hasSpanStates = states.Any(s => s.ValueType == ParameterStateValueType.Span);
		noMatchState = states.FirstOrDefault(s => s.ValueType == ParameterStateValueType.NoMatch);
	}

	/// <summary>
	/// The value of the parameter's bits in the reply: scaled for a float parameter, else matched
	/// to a state (exact value, or the highest span start at or below it, else the no-match state);
	/// hexadecimal and BCD data are shown as text.
	/// </summary>
	internal ConversionResult Convert(ReadOnlySpan<byte> data)
	{
		var result = new ConversionResult();
		if (parameter.DataType is NissanDataType.Hex or NissanDataType.BCD)
		{
			// Clamps start and length to the buffer. With 5 bytes, position 2 and size 4, bytes 2
			// to 4 are taken.
			var bytes = data.Slice(Math.Min(BytePosition, data.Length), Math.Max(0, Math.Min(parameter.Size, data.Length - BytePosition)));
			result.StateDisplay = System.Convert.ToHexString(bytes);
			// BCD bytes 0x12 0x34 give the value 1234, and a nibble above 9 gives 0. Hex data
			// always has the value 0.
			result.Value = parameter.DataType == NissanDataType.BCD && long.TryParse(result.StateDisplay, out var bcd) ? bcd : 0;
			return result;
		}

		var raw = RawValue.ReadMasked(data, BytePosition, parameter.Size, parameter.Mask, parameter.BitOffset, parameter.Signed, parameter.IsLittleEndian);
		if (IsNumeric)
		{
			// For example, raw 100 with scale 0.5 and offset -40 gives 10.
			result.Value = raw * parameter.ScaleFactor + parameter.Offset;
			return result;
		}

		result.Value = raw;
		if (stateLookupTable.TryGetValue(raw, out var display))
		{
			result.StateDisplay = display;
		}
		else if (hasSpanStates && parameter.States.Where(s => s.ValueType == ParameterStateValueType.Span && s.Value <= raw).OrderByDescending(s => s.Value).FirstOrDefault() is { } span)
		{
			// With span starts 0, 10 and 20, a raw value of 15 picks 10, while -5 falls through to
			// the no-match state.
			result.StateDisplay = span.Display;
		}
		else
		{
			result.StateDisplay = noMatchState?.Display;
		}

		return result;
	}
}
#pragma warning restore

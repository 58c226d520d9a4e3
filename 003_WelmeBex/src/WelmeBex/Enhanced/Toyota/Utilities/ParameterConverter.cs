namespace WelmeBex.Enhanced.Toyota.Utilities;

using WelmeBex.Enhanced.Toyota.Tables;
using System.Text;
using WelmeBex.Enhanced.Common.Utilities;

/// <summary>
/// Immutable copy of one parameter's decode settings.
/// </summary>
internal class ParameterConverter {
    private readonly int bytePosition;
    private readonly byte[]? mask;
    private readonly double offset;
    private readonly double scaleFactor;
    private readonly bool signed;
    private readonly int bitOffset;
    private readonly ToyotaDataType dataType;
    /// <summary>
    /// Null when the data type has no discrete states.
    /// </summary>
    private readonly Dictionary<long, string>? stateLookupTable;

    /// <summary>
    /// GetBytes(2000) gives four bytes, of which two are nonzero, so the result is 2 for the numeric
    /// types, PatternData and MinMaxPattern and 0 for other types.
    /// </summary>
    internal int ExpectedDataSize => (IsNumeric || dataType == ToyotaDataType.PatternData || dataType == ToyotaDataType.MinMaxPattern) ? BitConverter.GetBytes(2000).Where(b => b != 0).Count() : 0;

    internal bool IsNumeric => dataType is ToyotaDataType.DecimalData or ToyotaDataType.Signed8BitData or ToyotaDataType.Signed10BitData or ToyotaDataType.Signed10BitData2 or ToyotaDataType.Signed12BitData or ToyotaDataType.Unsigned10BitData;

    internal int BytePosition => bytePosition;

    internal ParameterConverter(Parameter parameter) {
        bytePosition = parameter.BytePosition;
        mask = parameter.Mask;
        offset = parameter.Offset;
        scaleFactor = parameter.ScaleFactor;
        signed = parameter.Signed;
        bitOffset = parameter.BitOffset;
        dataType = parameter.DataType;
        stateLookupTable = parameter.States == null || parameter.States.Length == 0 ? null : parameter.States.GroupBy(s => s.Value).ToDictionary(g => g.Key, g => g.First().Display);
    }

    /// <summary>
    /// The value of the parameter's bits in the reply, scaled, with the text of its state when the
    /// parameter has states; ASCII and hexadecimal data are shown as text.
    /// </summary>
    internal ConversionResult Convert(ReadOnlySpan<byte> data) {
        var size = Math.Max(1, Math.Max(mask?.Length ?? 0, ExpectedDataSize));
        if (dataType == ToyotaDataType.ASCII || dataType == ToyotaDataType.HexadecimalData) {
            var bytes = data.Slice(Math.Min(bytePosition, data.Length));
            return new ConversionResult { StateDisplay = dataType == ToyotaDataType.ASCII ? Encoding.ASCII.GetString(bytes).Trim('\0', ' ') : System.Convert.ToHexString(bytes) };
        }

        var raw = RawValue.ReadMasked(data, bytePosition, size, mask, bitOffset, signed);
        var result = new ConversionResult { Value = stateLookupTable == null ? raw * scaleFactor + offset : raw };
        if (stateLookupTable != null && stateLookupTable.TryGetValue(raw, out var display)) {
            result.StateDisplay = display;
        }

        return result;
    }
}

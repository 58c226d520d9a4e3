namespace WelmeBex.Enhanced.Toyota.Utilities;

using WelmeBex.Enhanced.Toyota.Tables;
using System.Text;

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
    /// GetBytes(2000) gives four bytes, of which two are nonzero, so the result is 2 for Numeric,
    /// BitField and Dependent and 0 for other types.
    /// </summary>
    internal int ExpectedDataSize => (IsNumeric || dataType == ToyotaDataType.PatternData || dataType == ToyotaDataType.MinMaxPattern) ? BitConverter.GetBytes(2000).Where(b => b != 0).Count() : 0;

    internal bool IsNumeric => dataType is ToyotaDataType.DecimalData or ToyotaDataType.Signed8BitData or ToyotaDataType.Signed10BitData or ToyotaDataType.Signed10BitData2 or ToyotaDataType.Signed12BitData or ToyotaDataType.Unsigned10BitData;

    internal int BytePosition => bytePosition;
}

using System.Collections.Generic;
using WelmeBex.Enhanced.Nissan.Tables;

namespace WelmeBex.Enhanced.Nissan.Utilities;

#pragma warning disable CA1416
/// <summary>
/// Wraps one Parameter. The size, numeric flag and byte position are forwarded from it unchanged.
/// </summary>
internal class ParameterConverter
{
	internal int ExpectedDataSize => parameter.Size;
	
	internal bool IsNumeric => parameter.DataType == NissanDataType.Float;
	
	internal int BytePosition => parameter.BytePosition;
	
	readonly Parameter parameter;
	/// <summary>
	/// Maps raw values to state names.
	/// </summary>
	readonly Dictionary<long, string> stateLookupTable;
	readonly bool hasSpanStates;
	/// <summary>
	/// State used when a raw value has no entry in the lookup.
	/// </summary>
	readonly ParameterState noMatchState;
}
#pragma warning restore

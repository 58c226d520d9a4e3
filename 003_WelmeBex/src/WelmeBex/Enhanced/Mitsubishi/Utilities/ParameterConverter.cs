using WelmeBex.Enhanced.Mitsubishi.Tables;

namespace WelmeBex.Enhanced.Mitsubishi.Utilities
{
	/// <summary>
	/// Reads one parameter's value out of response data using the parameter's layout.
	/// </summary>
	internal class ParameterConverter
	{
		private readonly Parameter parameter;

		internal int ExpectedDataSize { get; }

		internal bool IsNumeric { get; }

		internal int BytePosition { get; }
	}
}

namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A titled group of test results, shown as one section of a grouped list.
	/// </summary>
	public class DiagnosticTestResultRowGroup(string name, IEnumerable<DiagnosticTestResultRow> rows) : List<DiagnosticTestResultRow>(rows)
	{
		public string Name { get; } = name;
	}

	/// <summary>
	/// One test result: its name, its limits or help text, and its status.
	/// </summary>
	public class DiagnosticTestResultRow(string name, string details, string status)
	{
		public DiagnosticTestResultRow(string name, string details, string status, int background) : this(name, details, status) => Background = background;

		public string Name { get; } = name;

		public string Details { get; } = details;

		public string Status { get; } = status;

		/// <summary>
		/// The row's background colour, as a 32-bit ARGB value.
		/// </summary>
		public int Background { get; }
	}
}

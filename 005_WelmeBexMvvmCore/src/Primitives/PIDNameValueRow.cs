namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A list row with a PID's name and its value.
	/// </summary>
	public class PIDNameValueRow(string name, string value)
	{
		public string Name { get; } = name;

		public string Value { get; } = value;
	}
}

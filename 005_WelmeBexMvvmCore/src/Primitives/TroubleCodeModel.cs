namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A trouble code as its detail page shows it.
	/// </summary>
	public class TroubleCodeModel(string code, string description, string status, string ecu)
	{
		public string Code { get; } = code;

		public string Description { get; } = description;

		public string Status { get; } = status;

		public string Ecu { get; } = ecu;
	}
}

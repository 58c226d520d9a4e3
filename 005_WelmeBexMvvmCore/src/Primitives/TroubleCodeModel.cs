namespace WelmeBex.Mvvm.Core.Primitives
{
	/// <summary>
	/// A trouble code as its detail page shows it.
	/// </summary>
	public class TroubleCodeModel
	{
	}
}

/*
 * String argument checks that throw ArgumentException or a subclass on failure and otherwise
 * return the value, so a check can sit inline in an assignment.
 */
namespace WelmeBex.Mvvm.Core
{
	/// <summary>
	/// Argument checks that hand the checked value on, so they chain.
	/// </summary>
	public static class ThrowExtensions
	{
		/// <summary>
		/// CallerArgumentExpression fills name with the caller's argument text, so the exception
		/// names what was checked.
		/// </summary>
		public static string ThrowIfNullOrEmpty(this string? value, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(value))] string? name = null)
		{
			ArgumentException.ThrowIfNullOrEmpty(value, name);
			return value;
		}

		public static string ThrowIfNullOrWhiteSpace(this string? value, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(value))] string? name = null)
		{
			ArgumentException.ThrowIfNullOrWhiteSpace(value, name);
			return value;
		}

		public static string ThrowIfContainsAnyWhiteSpace(this string value, [System.Runtime.CompilerServices.CallerArgumentExpression(nameof(value))] string? name = null)
		{
			// Tabs and newlines count as white space; an empty string passes.
			if (value.Any(char.IsWhiteSpace))
				throw new ArgumentException("The value must contain no white space.", name);
			return value;
		}
	}
}

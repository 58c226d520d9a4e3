namespace WelmeBex.Enhanced.Ford.Utilities;

/// <summary>
/// Common unique IDs to denote integer type models such as for years and modules.
/// </summary>
internal static class YearPlaceholders
{
	/// <summary>
	/// Zero marks no year chosen, while -1 marks a year outside the known list.
	/// </summary>
	internal const int Null = 0;
	internal const int Other = -1;
}

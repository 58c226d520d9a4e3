namespace WelmeBex.Enhanced.Common;

/// <summary>
/// Texts of the enhanced diagnostics that take a number.
/// </summary>
internal static class Text
{
    internal static string NetworksCount(int count) => count == 1 ? "1 network" : $"{count} networks";
}

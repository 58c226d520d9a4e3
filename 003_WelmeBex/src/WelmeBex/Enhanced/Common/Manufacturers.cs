namespace WelmeBex.Enhanced.Common;

/// <summary>
/// The manufacturer names an enhanced diagnostic manifest gives.
/// </summary>
internal static class Manufacturers
{
    internal const string Ford = "ford";
    internal const string Mazda = "mazda";
    internal const string Toyota = "toyota";
    internal const string Nissan = "nissan";
    internal const string FCA = "fca";
    internal const string Mitsubishi = "mitsubishi";
}

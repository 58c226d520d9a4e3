/*
 * A bare setting value with an optional name; the converter returns one, unnamed, when no stored
 * setting has the read value.
 */
namespace WelmeBex.Enhanced.Toyota.Utilities;

using WelmeBex.Enhanced.Common.Tables;

internal class CustomizationItemResponse : IEnhancedCodingSetting {
    public int Value { get; set; }

    public string? Name { get; set; }

    /// <summary>
    /// Equal only when other is non-null and both Value and Name match, so an unnamed reply never
    /// equals a named setting with the same value.
    /// </summary>
    public bool IsEqualTo(IEnhancedCodingSetting other) => other != null && other.Value == Value && other.Name == Name;
}

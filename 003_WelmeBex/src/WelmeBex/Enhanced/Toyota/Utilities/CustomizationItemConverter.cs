namespace WelmeBex.Enhanced.Toyota.Utilities;

using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Tables;

/// <summary>
/// Holds the single item it converts. The field is set once and never reassigned.
/// </summary>
internal class CustomizationItemConverter {
    private readonly CustomizationItem customizationItem;
}

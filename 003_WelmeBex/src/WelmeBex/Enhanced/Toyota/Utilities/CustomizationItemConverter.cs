namespace WelmeBex.Enhanced.Toyota.Utilities;

using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Enhanced.Toyota.Tables;
using WelmeBex.Enhanced.Common.Utilities;

/// <summary>
/// Holds the single item it converts. The field is set once and never reassigned.
/// </summary>
internal class CustomizationItemConverter {
    private readonly CustomizationItem customizationItem;

    internal CustomizationItemConverter(CustomizationItem customizationItem) {
        this.customizationItem = customizationItem;
    }

    /// <summary>
    /// The setting whose value the item's read bits hold in the data (which starts at the read
    /// address's first byte), or that value unnamed when no setting has it.
    /// </summary>
    internal IEnhancedCodingSetting GetSetting(ReadOnlySpan<byte> data) {
        var item = customizationItem;
        var value = (int)RawValue.Read(data, item.ReadStartByteIndex, item.ReadNumberOfBytes, item.ReadStartBitIndex, item.ReadStartBitIndex + Math.Max(1, item.ReadNumberOfBits) - 1);
        return item.Settings?.FirstOrDefault(s => s.Value == value) ?? (IEnhancedCodingSetting)new CustomizationItemResponse { Value = value };
    }
}

namespace WelmeBex.Enhanced.Common.Tables;

public interface IEnhancedCodingSetting
{
    string Name
    {
        get;
    }

    int Value
    {
        get;
    }

    /// <summary>
    /// Compares by content rather than by reference.
    /// </summary>
    bool IsEqualTo(IEnhancedCodingSetting other);

    /// <summary>
    /// A setting read from the manufacturer's data can be written.
    /// </summary>
    bool IsSupported => true;

    string FriendlyDisplayValue => Name;

    string PickerDisplayValue => Name;

    /// <summary>
    /// A setting has no unit: it is one of its coding's named options.
    /// </summary>
    string Units => string.Empty;

    /// <summary>
    /// The values the setting can be picked as: the setting itself, by its shown name.
    /// </summary>
    System.Collections.ObjectModel.ReadOnlyCollection<WelmeBex.OBD2.Enhanced.EnhancedCodingSettingValue> GetAvailableSettingValues() => new([new(FriendlyDisplayValue, this)]);
}

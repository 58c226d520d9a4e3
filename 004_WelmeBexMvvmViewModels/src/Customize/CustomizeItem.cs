/*
 * Presents one enhanced coding as an item the user can change: it shows the coding's name,
 * description and active setting, lets the user pick another setting, and then shows the outcome
 * of writing it. A pick in SelectSetting updates SelectedSetting and
 * IsSettingChangedFromActiveValue and then calls the owner's callback. The owner later either
 * passes the write result to SetWriteCodingResult or calls ClearChanges to drop the pick. A second
 * constructor instead wraps a single setting with the Value and UnitsPlaceholder texts used for
 * picker entry.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Services.Error_Types.Other;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.Mvvm.Core.Extensions;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.Errors.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace WelmeBex.Mvvm.ViewModels.Customize;

public partial class CustomizeItem : ObservableViewModel, IGroupableItem
{
    /// <summary>
    /// Invoked after each accepted pick in SelectSetting. Neither ClearChanges nor
    /// SetWriteCodingResult calls it.
    /// </summary>
    readonly Action onSelectedSettingChanged;
    readonly IDialogService dialogService;
    readonly IErrorService errorService;

    string groupName;
    readonly EnhancedCoding coding;

    /// <summary>
    /// Null until the view, a pick or ClearChanges sets it.
    /// </summary>
    IEnhancedCodingSetting selectedSetting;

    bool isSettingChangedFromActiveValue;

    string errorMessage = string.Empty;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal CustomizeItem(EnhancedCoding coding,
                           Action onSelectedSettingChanged,
                           IDialogService dialogService,
                           IErrorService errorService)
    {
        this.onSelectedSettingChanged = onSelectedSettingChanged;
        this.dialogService = dialogService;
        this.errorService = errorService;

        this.coding = coding;
    }

    /// <summary>
    /// An item for one setting of a coding, shown by its value and units.
    /// </summary>
    internal CustomizeItem(IEnhancedCodingSetting setting)
    {
        Setting = setting;
    }

    internal IEnhancedCodingSetting Setting { get; }

    /// <summary>
    /// Both texts start empty rather than null.
    /// </summary>
    public string Value { get; set; } = string.Empty;

    public string UnitsPlaceholder { get; set; } = string.Empty;

    /// <summary>
    /// True once the item is picked and until its setting is written or cleared.
    /// </summary>
    internal bool UpdateNonTransmittedData { get; set; }

    /// <summary>
    /// Takes the picked value, which is still to be written.
    /// </summary>
    internal void UpdatePickerData(string value)
    {
        Value = value;
        UpdateNonTransmittedData = true;
        // Value is an auto-property that raises no change notice itself, so the view learns of the
        // new text only through this call.
        OnPropertyChanged(nameof(Value));
    }

    public string GroupName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => groupName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal set => groupName = value;
    }

    internal EnhancedCoding Coding
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => coding;
    }

    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => coding.Name;
    }

    public string Details
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => coding.Description;
    }
    public bool HasDetails
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => !string.IsNullOrEmpty(Details);
    }
    public string ActiveSetting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => coding.ActiveSetting?.Name ?? "Unknown";
    }

    public IEnumerable<IEnhancedCodingSetting> AvailableSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => coding.Settings;
    }

    public IEnhancedCodingSetting SelectedSetting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => selectedSetting;
        [MethodImpl(MethodImplOptions.NoInlining)]
        set => SetProperty(ref selectedSetting, value);
    }

    public bool IsSettingChangedFromActiveValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => isSettingChangedFromActiveValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set => SetProperty(ref isSettingChangedFromActiveValue, value);
    }

    public string ErrorMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => errorMessage;
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set
        {
            // SetProperty returns true only when the text actually changed, so the derived
            // HasErrorMessage is renotified only then.
            if (SetProperty(ref errorMessage, value))
            {
                OnPropertyChanged(nameof(HasErrorMessage));
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ClearChanges()
    {
        SelectedSetting = coding.ActiveSetting;
        IsSettingChangedFromActiveValue = false;

        // SetProperty in the setter raises nothing when SelectedSetting already equals the active
        // setting, so this extra raise makes the view refresh in every case.
        OnPropertyChanged(nameof(SelectedSetting));
    }

    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    async Task SelectSetting()
    {
        // With one setting or none there is nothing to choose, so no dialog is shown.
        if (coding.Settings.Count() < 2)
        {
            return;
        }

        (string[] options, int selectedIndex) = AvailableSettings.GetOptionsListAndSelectedIndex(SelectedSetting);

        SingleOptionItem selected = await dialogService.SelectSingleOptionAsync(
                                                        title: "Select Option",
                                                        cancelText: string.Empty,
                                                        options: options);

        // A null result means the dialog closed without a choice, which leaves the pick and the
        // flag unchanged.
        if (selected is null)
        {
            return;
        }

        // The chosen index is mapped back through the returned option list to a setting object.
        SelectedSetting = AvailableSettings.GetItemFromOptions(selected.List, selected.IndexSelected);
        // Both operands are typed as the interface, so they are compared by reference. Picking the
        // active setting again clears the flag.
        IsSettingChangedFromActiveValue = SelectedSetting != coding.ActiveSetting;
        onSelectedSettingChanged();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetWriteCodingResult(SetCodingResult result)
    {
        // Failed is tested first, so a status carrying both Failed and FailedThenRecovered is
        // handled as a plain failure and shows its message.
        if (result.Status.HasFlag(SetEnhancedCodingStatus.Failed))
        {   // This is the one that is actually important. A failure needs to be shown in this VM. As well as in the logger
            ErrorMessage = $"Error! unit rejected because {result.Message}";
            errorService.RecordError(Errors.SetEnhancedCodingFailure);
        }
        else if (result.Status.HasFlag(SetEnhancedCodingStatus.FailedThenRecovered))
        {   // Still important. An error may have caused this, but shouldn't show in VM. However, still need to log error
            ErrorMessage = string.Empty;
            errorService.RecordError(Errors.SetEnhancedCodingFailure);
        }
        else
        {   // Changes made correctly. Typically no message occurs, but log as info if it does
            ErrorMessage = string.Empty;
            if (!string.IsNullOrEmpty(result.Message))
            {
                errorService.RecordError(ErrorLogger.GetInfoError(ErrorSource.Customize,
                                                                    "Apply Changes to Item",
                                                                    $"Message: {result.Message}"));
            }
        }

        // Every outcome, failure included, clears the changed flag. The active setting name is
        // renotified so the view rereads it from the coding.
        IsSettingChangedFromActiveValue = false;
        OnPropertyChanged(nameof(ActiveSetting));
    }

    /// <summary>
    /// Its change notice comes from the ErrorMessage setter, not from here.
    /// </summary>
    public bool HasErrorMessage
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => !string.IsNullOrEmpty(ErrorMessage);
    }
}

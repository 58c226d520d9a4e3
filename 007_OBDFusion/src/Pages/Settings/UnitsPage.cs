

using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

using Syncfusion.Maui.ListView;
using System.Reflection;
using System.Runtime.CompilerServices;

using Preferences = WelmeBex.Utilities.Settings.Preferences;
using Unit = WelmeBex.OBD2.Units.Unit;

namespace OBDFusion.Pages.Settings;

/// <summary>
/// Represents a page that allows the user to select measurement units. For example, 
/// distances can be displayed in kilometers (metric) or miles (imperial).
/// </summary>
public partial class UnitsPage : ContentPage
{
    /// <summary>
    /// Sets a value indicating whether the user can change the measurement units. When <see langword="true"/>, changes
    /// can be made.
    /// </summary>
    private bool CanChangeUnits
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            // Disabling the layout and the page together blocks input to every control while a
            // change is applied; setting true re-enables both.
            mainLayout.IsEnabled = value;
            IsEnabled = value;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="UnitsPage"/> class.
    /// </summary>
    /// <param name="scantool">The scan tool managing OBD-II communications with the vehicle.</param>
    /// <param name="preferences">The user-configurable preferences for the app.</param>
    /// <param name="errorService">A service that can be used to present error messages to the user.</param>
    /// <param name="dialogService">A service that can be used to present dialog messages to the user.</param>
    /// <param name="mainThreadService">The service that provides access to the MAUI main thread.</param>
    /// <param name="filePathService">A service that provides access to external storage.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public UnitsPage(ScanTool scantool, Preferences preferences, IErrorService errorService, IDialogService dialogService,
        IMainThreadService mainThreadService, IFilePathService filePathService)
    {
        // dialogService is not checked here, so it may be stored as null; every other dependency
        // must be non-null.
        ArgumentNullException.ThrowIfNull(scantool);
        ArgumentNullException.ThrowIfNull(preferences);
        ArgumentNullException.ThrowIfNull(errorService);
        ArgumentNullException.ThrowIfNull(mainThreadService);
        ArgumentNullException.ThrowIfNull(filePathService);

        // The scan tool and preferences are kept so the unit handlers can reach the active unit
        // system after construction.
        this.scantool = scantool;
        this.preferences = preferences;
        this.errorService = errorService;
        this.dialogService = dialogService;
        this.filePathService = filePathService;

        InitializeComponent();
        // The unit system first, then a row for each group whose unit can be chosen.
        var unitSystemPreference = new ListPreference<UnitSystem>
        {
            Title = "Unit System",
            Items = [UnitSystem.Metric, UnitSystem.English],
            GetValue = () => unitSystem,
            SetValue = selectUnitSystem,
            GetText = system => system.Description
        };
        IEnumerable<UnitGroup> unitGroups = typeof(UnitGroups).GetProperties(BindingFlags.Public | BindingFlags.Static)
            .Select(property => (UnitGroup)property.GetValue(null)).Where(group => group.IsConfigurable);
        preferenceView = new PreferenceView(new PreferencePage("Units",
            [unitSystemPreference, .. unitGroups.Select(group => new UnitListPreference(this, group))]), dialogService, errorService);
        mainLayout.Content = preferenceView;
    }

    private readonly ScanTool scantool;
    private readonly Preferences preferences;
    private readonly IErrorService errorService;
    private readonly IDialogService dialogService;
    private readonly IFilePathService filePathService;
    private readonly PreferenceView preferenceView;
    private EventArgs unitsChanged;

    /// <summary>
    /// The units values are shown in: the scan tool's, else the preferred system.
    /// </summary>
    private UnitSystem unitSystem => scantool.Units.UnitSystem ?? preferences.UnitSystem;

    /// <summary>
    /// Metric or English for every group, kept in the preferences; the custom system's file goes.
    /// </summary>
    private void selectUnitSystem(UnitSystem selected)
    {
        preferences.UnitSystem = selected;
        scantool.Units.UnitSystem = selected;
        File.Delete(filePathService.UnitSystemConfigurationFilePath);
        preferenceView.RefreshPreferences();
        notifyUnitsChanged();
    }

    /// <summary>
    /// A unit system whose units can be set by group: the scan tool's own once it is custom, else a
    /// custom copy of it that the scan tool takes. Custom units are saved in the unit system file.
    /// </summary>
    private UnitSystem editableUnitSystem()
    {
        if (unitSystem.IsImmutable)
            scantool.Units.UnitSystem = unitSystem.ToCustom();
        return scantool.Units.UnitSystem;
    }

    /// <summary>
    /// Raises the CommonProperties.UnitsOfMeasurementChanged event, to notify other pages of the app that a measurement unit has been
    /// changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void notifyUnitsChanged()
    {
        // Raise an event that tells other parts of the app that something changed with a unit preference.
        unitsChanged = EventArgs.Empty;
        // Other pages listen on this static event to refresh displayed values; it is raised once
        // per unit change, even if the same unit was chosen again.
        CommonProperties.RaiseUnitsOfMeasurementChanged(this, unitsChanged);
    }

    /// <summary>
    /// Called when the instance appears.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnAppearing()
    {
        // Handlers are attached on appearing and detached on disappearing, so a hidden page never
        // reacts to selector events and repeated visits do not stack duplicate subscriptions.
        UnitPreference.BeforeDisplayingSelectorPage += UnitPreference_BeforeDisplayingSelectorPage;
        UnitPreference.AfterDisplayingSelectorPage += UnitPreference_AfterDisplayingSelectorPage;

        base.OnAppearing();
    }

    /// <summary>
    /// Called when the instance disappears.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDisappearing()
    {
        // This must mirror the subscription in OnAppearing; a missing removal would keep this page
        // alive through the static event.
        UnitPreference.BeforeDisplayingSelectorPage -= UnitPreference_BeforeDisplayingSelectorPage;
        UnitPreference.AfterDisplayingSelectorPage -= UnitPreference_AfterDisplayingSelectorPage;

        base.OnDisappearing();
    }

    /// <summary>
    /// Called when the page that is used to select a unit is about to be displayed.
    /// </summary>
    /// <param name="sender">The source of the notification.</param>
    /// <param name="e">Extra event information.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnitPreference_BeforeDisplayingSelectorPage(object? sender, EventArgs e)
    {
        // SaveScrollLocation is a static flag shared by every unit list, so it is switched on only
        // while a selector page is being shown from here.
        ListPreference<Unit>.SaveScrollLocation = true;
    }

    /// <summary>
    /// Called after the page that is used to select a unit has been shown.
    /// </summary>
    /// <param name="sender">The source of the notification.</param>
    /// <param name="e">Extra event information.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UnitPreference_AfterDisplayingSelectorPage(object? sender, EventArgs e) => ListPreference<Unit>.SaveScrollLocation = false;

    /// <summary>
    /// A list preference that is used to select the unit of a unit group.
    /// </summary>
    private class UnitListPreference : ListPreference<Unit>
    {
        /// <summary>
        /// The group's category and its units; the chosen one goes into the page's unit system.
        /// </summary>
        internal UnitListPreference(UnitsPage page, UnitGroup unitGroup)
        {
            Title = unitGroup.Category.ToString();
            Items = [.. unitGroup.All];
            GetValue = () => page.unitSystem.GetUnit(unitGroup);
            GetText = unit => unit.Name;
            SetValue = unit =>
            {
                UnitSystem unitSystem = page.editableUnitSystem();
                Set(unitSystem, unitGroup, unit, page.notifyUnitsChanged);
                unitSystem.Save(page.filePathService.UnitSystemConfigurationFilePath);
                page.preferenceView.RefreshPreferences();
            };
        }

        protected override void OnBeforeDisplayingSelectorPage() => UnitPreference.RaiseBeforeDisplayingSelectorPage(this);

        protected override void OnAfterDisplayingSelectorPage() => UnitPreference.RaiseAfterDisplayingSelectorPage(this);

        /// <summary>
        /// Sets the unit of the specified unit group in the unit system and notifies that the unit changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Set(UnitSystem unitSystem, UnitGroup unitGroup, Unit unit, Action notifyUnitChanged)
        {
            // The unit is stored by its descriptive form rather than by instance, so the unit
            // system can look it up again later.
            var unitDescriptive = unit.Descriptive;
            unitSystem.SetUnit(unitGroup, unitDescriptive);

            // The callback runs only after SetUnit returns, so listeners already see the new unit
            // when they refresh.
            notifyUnitChanged();
        }
    }
}

using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.ViewModels.Color;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// View model for configuring gauge warning settings and behavior.
/// </summary>
public partial class GaugeWarningViewModel : StyleViewModel
{
	readonly GaugeWarningStyle warningStyle;
	readonly double configurationMinValue;
	readonly double configurationMaxValue;
	readonly int configurationNumberOfDecimals;
	readonly IDialogService dialogService;
	readonly ObservableCollection<WarningViewModel> warnings = [];

	/// <summary>
	/// Minimum, maximum and decimal count come from the gauge configuration and bound every
	/// threshold slider the warnings create.
	/// </summary>
	internal GaugeWarningViewModel(GaugeWarningStyle warningStyle, double configurationMinValue, double configurationMaxValue, int configurationNumberOfDecimals, IDialogService dialogService)
	{
		this.warningStyle = warningStyle;
		this.configurationMinValue = configurationMinValue;
		this.configurationMaxValue = configurationMaxValue;
		this.configurationNumberOfDecimals = configurationNumberOfDecimals;
		this.dialogService = dialogService;

		// Each warning is named by its index at the moment it is added: 0 for the first, 1 for the
		// second, and so on.
		foreach (GaugeWarning warning in warningStyle.Warnings)
			warnings.Add(new WarningViewModel(Warnings.Count.ToString(), warning, configurationMinValue, configurationMaxValue, configurationNumberOfDecimals, OnStyleChanged, dialogService));
	}

	/// <summary>
	/// Gets the collection of warning view models.
	/// </summary>
	public ObservableCollection<WarningViewModel> Warnings => warnings;

	/// <summary>
	/// Gets a value indicating whether the warnings collection contains items.
	/// </summary>
	public bool IsNotEmpty => Warnings.Count > 0;

	/// <summary>
	/// Tears down all warning view models and releases resources.
	/// </summary>
	internal override void TearDown()
	{
		// Each warning is torn down before the collection is emptied so its sliders and colour
		// selector drop their callbacks.
		foreach (WarningViewModel warning in Warnings)
			warning.TearDown();

		Warnings.Clear();
	}

	/// <summary>
	/// Adds a new default warning to the collection.
	/// </summary>
	[RelayCommand]
	private void AddWarning()
	{
		// The new warning starts at the configuration minimum, with a second value of half the
		// minimum; with a minimum of 0 both thresholds are 0.
		GaugeWarning warning = new(1001, "1", "2", ThresholdComparison.LessThan, configurationMinValue, configurationMinValue / 2, ThresholdComparison.LessThan, configurationMinValue, System.Drawing.Color.Red, 0);
		warning.Name = Warnings.Count.ToString();
		// The style list is updated before the view model list so the warning is saved and the new
		// view model wraps the same instance.
		warningStyle.Warnings.Add(warning);

		// The name is taken from the count before the add, so it equals the new warning's index.
		Warnings.Add(new WarningViewModel(Warnings.Count.ToString(), warning, configurationMinValue, configurationMaxValue, configurationNumberOfDecimals, OnStyleChanged, dialogService));

		OnStyleChanged();
		// IsNotEmpty is computed, so it has to be announced by hand whenever the collection count
		// changes.
		OnPropertyChanged(nameof(IsNotEmpty));
	}

	/// <summary>
	/// Deletes a specific warning from the collection.
	/// </summary>
	/// <param name="warning">The warning view model to delete.</param>
	[RelayCommand]
	private void DeleteWarning(WarningViewModel warning)
	{
		// The command may be run with a null parameter; it is then ignored.
		if (warning is null)
			return;

		// Removed by reference, so only this exact GaugeWarning instance is taken out of the
		// style.
		warningStyle.Warnings.Remove(warning.Warning);

		// Torn down before removal so the deleted warning's controls can no longer write to the
		// style or trigger a refresh.
		warning.TearDown();

		Warnings.Remove(warning);

		// The list never stays empty: deleting the last warning adds a default one in its place.
		if (Warnings.Count == 0)
		{
			warningStyle.Warnings.Clear();

			// This default uses LessThanOrEqual and a second value of twice the minimum, unlike
			// the one AddWarning creates.
			GaugeWarning defaultWarning = new(1001, "1", "2", ThresholdComparison.LessThanOrEqual, configurationMinValue, configurationMinValue / 2, ThresholdComparison.LessThanOrEqual, configurationMinValue * 2, System.Drawing.Color.Red, 0);
			warningStyle.Warnings.Add(defaultWarning);

			Warnings.Add(new WarningViewModel(Warnings.Count.ToString(), defaultWarning, configurationMinValue, configurationMaxValue, configurationNumberOfDecimals, OnStyleChanged, dialogService));
		}

		// After a delete the warnings, and their view models, are renumbered so names stay 0, 1, 2…
		// with no gaps.
		int iterator = 0;

		foreach (WarningViewModel item in Warnings)
		{
			item.Name = item.Warning.Name = iterator.ToString();
			iterator++;
		}

		OnStyleChanged();
		OnPropertyChanged(nameof(IsNotEmpty));
	}
}

/// <summary>
/// View model for configuring a single gauge warning with threshold values and colors.
/// </summary>
public class WarningViewModel : CommunityToolkit.Mvvm.ComponentModel.ObservableObject
{
	readonly Action onStyleChanged;
	readonly GaugeWarning warning;

	string name;
	readonly List<string> comparisonOptions;
	readonly SliderViewModel value1;
	readonly SliderViewModel value2;
	readonly ColorSelectorViewModel color;

	int comparison1SelectedIndex;
	int comparison2SelectedIndex;

	public WarningViewModel(string name, GaugeWarning warning, double configurationMinValue, double configurationMaxValue, int configurationNumberOfDecimals, Action onStyleChanged, IDialogService dialogService)
	{
		this.onStyleChanged = onStyleChanged;
		this.warning = warning;
		this.name = name;

		ThresholdComparison[] comparisons =
		[
			ThresholdComparison.LessThan,
			ThresholdComparison.LessThanOrEqual,
			ThresholdComparison.GreaterThan,
			ThresholdComparison.GreaterThanOrEqual,
			ThresholdComparison.EqualTo
		];
		// Choices are kept as enum names so a list index can be turned back into a
		// ThresholdComparison with Enum.Parse.
		comparisonOptions = comparisons.Select(comparison => comparison.ToString()).ToList();

		value1 = new SliderViewModel(configurationMinValue, configurationMaxValue, warning.Value, configurationNumberOfDecimals, Value1_ValueChanged, dialogService);
		// IndexOf gives -1 if the saved comparison is not one of the five listed options.
		comparison1SelectedIndex = comparisonOptions.IndexOf(warning.Comparison.ToString());

		value2 = new SliderViewModel(configurationMinValue, configurationMaxValue, warning.Value2, configurationNumberOfDecimals, Value2_ValueChanged, dialogService);
		comparison2SelectedIndex = comparisonOptions.IndexOf(warning.Comparison2.ToString());

		color = new ColorSelectorViewModel(warning.Color, Color_ColorChanged, dialogService);
	}

	internal GaugeWarning Warning => warning;

	/// <summary>
	/// Gets the warning name.
	/// </summary>
	public string Name
	{
		get => name;
		internal set => SetProperty(ref name, value);
	}

	/// <summary>
	/// Gets the comparison operators that can be used between threshold values.
	/// </summary>
	public List<string> ComparisonOptions => comparisonOptions;

	/// <summary>
	/// Gets the slider for the first threshold value.
	/// </summary>
	public SliderViewModel Value1 => value1;

	/// <summary>
	/// Gets the slider for the second threshold value.
	/// </summary>
	public SliderViewModel Value2 => value2;

	/// <summary>
	/// Gets the color selector for the warning indicator.
	/// </summary>
	public ColorSelectorViewModel Color => color;

	/// <summary>
	/// Gets or sets the selected index for the first comparison operator.
	/// </summary>
	public int Comparison1SelectedIndex
	{
		get => comparison1SelectedIndex;
		set
		{
			comparison1SelectedIndex = value;

			// An index of -1 means nothing is selected; the warning keeps its current comparison
			// in that case.
			if (comparison1SelectedIndex > -1)
				warning.Comparison = Enum.Parse<ThresholdComparison>(comparisonOptions[comparison1SelectedIndex]);
		}
	}

	/// <summary>
	/// Gets or sets the selected index for the second comparison operator.
	/// </summary>
	public int Comparison2SelectedIndex
	{
		get => comparison2SelectedIndex;
		set
		{
			comparison2SelectedIndex = value;

			if (comparison2SelectedIndex > -1)
				warning.Comparison2 = Enum.Parse<ThresholdComparison>(comparisonOptions[comparison2SelectedIndex]);
		}
	}

	/// <summary>
	/// Tears down resources held by the warning view model.
	/// </summary>
	internal void TearDown()
	{
		value1.TearDown();
		value2.TearDown();
		color.TearDown();
	}

	void Value1_ValueChanged(object? sender, EventArgs e)
	{
		// The slider limits come from the gauge configuration, so a threshold stays inside the
		// gauge's value range.
		warning.Value = value1.Value;
		onStyleChanged();
	}

	void Value2_ValueChanged(object? sender, EventArgs e)
	{
		warning.Value2 = value2.Value;
		onStyleChanged();
	}

	void Color_ColorChanged(object? sender, EventArgs e)
	{
		warning.Color = color.Color;
		onStyleChanged();
	}
}

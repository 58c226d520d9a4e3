using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;
using WelmeBex.Utilities.TripManagement;

namespace WelmeBex.Mvvm.ViewModels.Trips
{
  /// <summary>
  /// Provides a view model for setting trip filter options.
  /// </summary>
  public partial class TripFilterViewModel : ObservableViewModel, ICloseableAsync
  {
    private bool isCanceled;
    private DateTime minSelectionDate;
    private DateTime maxSelectionDate;
    private DateTime minDate;
    private DateTime maxDate;
    private TripTag tripTag;

    private readonly TripFilter tripFilter;
    private readonly IErrorService errorService;
    private readonly TripTag[] tripTags;

    private readonly string[] filterDateRanges;
    private int filterDateRangeIndex;

    private readonly string[] tripTagNames;
    private int tripTagIndex = (int)TripListBox.All;

    /// <summary>
    /// Initializes an instance of the <see cref="TripFilterViewModel"/> class.
    /// </summary>
    /// <param name="tripFilter">The trip filter isntance that represents the filter settings that are being configured.</param>
    /// <param name="errorService">The error service.</param>
    public TripFilterViewModel(TripFilter tripFilter, IErrorService errorService)
    {
      this.tripFilter = tripFilter;
      this.errorService = errorService;

      // The date-range labels are indexed by FilterDateRange value, so FilterDateRangeIndex casts
      // straight to the enum in ApplyChanges and DisplayCustomDateSelector.
      this.filterDateRanges = WelmeBex.Utilities.FilterDateRanges.GetFilterDateRanges();
      // Tags are sorted by name so TripTagIndex lines up with TripTagNames; both arrays must keep
      // the same order.
      this.tripTags = TripTag.Tags.Values.OrderBy(v => v.Name).ToArray();
      this.tripTagNames = this.tripTags.Select(v => v.Name).ToArray();
    }

    /// <summary>
    /// Gets a flag that indicates whether or not the action was cancelled.
    /// </summary>
    public bool IsCanceled
    {
      get => this.isCanceled;
      private set => SetProperty(ref this.isCanceled, value);
    }

    /// <summary>
    /// Gets the minimum date that can be selected for the custom date range.
    /// </summary>
    public DateTime MinSelectionDate
    {
      get => this.minSelectionDate;
      // Only the date part is stored, so a time of day passed in never narrows the selectable
      // range.
      private set => SetProperty(ref this.minSelectionDate, value.Date);
    }

    /// <summary>
    /// Gets the maximum date that can be selected for the custom date range.
    /// </summary>
    public DateTime MaxSelectionDate
    {
      get => this.maxSelectionDate;
      private set => SetProperty(ref this.maxSelectionDate, value.Date);
    }

    /// <summary>
    /// Sets the minimum date that can be selected for the custom date range.
    /// </summary>
    public DateTime MinDate
    {
      set
      {
        SetProperty(ref this.minDate, value.Date);

        // For a custom range the caller's value is the lower bound; otherwise the preset range's
        // start is used unless the given value is later, so the selection never starts before the
        // allowed minimum.
        if (tripFilter.TimePeriod == FilterDateRange.Custom)
        {
          MinSelectionDate = value;
        }
        else
        {
          var dateRange = WelmeBex.Utilities.FilterDateRanges.GetFilterDateRange(tripFilter.TimePeriod);
          MinSelectionDate = dateRange.FromDate < value ? value : dateRange.FromDate;
        }
      }
    }

    /// <summary>
    /// Sets the maximum date that can be selected for the custom date range.
    /// </summary>
    public DateTime MaxDate
    {
      set
      {
        // Only Custom and the listed presets update the stored maximum; any other TimePeriod
        // leaves maxDate and MaxSelectionDate unchanged.
        switch (tripFilter.TimePeriod)
        {
          case FilterDateRange.Custom:
            // Unlike MinDate, the custom maximum is stored without stripping the time, though
            // MaxSelectionDate still keeps only the date.
            SetProperty(ref this.maxDate, value);
            MaxSelectionDate = value;
            break;
          case FilterDateRange.Today:
          case FilterDateRange.Yesterday:
          case FilterDateRange.ThisWeek:
          case FilterDateRange.LastWeek:
          case FilterDateRange.ThisMonth:
          case FilterDateRange.LastMonth:
            var dateRange = WelmeBex.Utilities.FilterDateRanges.GetFilterDateRange(tripFilter.TimePeriod);
            SetProperty(ref this.maxDate, dateRange.ToDate);
            MaxSelectionDate = dateRange.ToDate;
            break;
        }
      }
    }

    /// <summary>
    /// Gets the selected trip tag.
    /// </summary>
    public TripTag TripTag
    {
      get => this.tripTag;
      private set => SetProperty(ref this.tripTag, value);
    }

    /// <summary>
    /// Gets the list of filter date ranges from which to choose.
    /// </summary>
    public string[] FilterDateRanges => this.filterDateRanges;

    /// <summary>
    /// Gets or sets the index of the selected filter date range.
    /// </summary>
    public int FilterDateRangeIndex
    {
      get => this.filterDateRangeIndex;
      set
      {
        SetProperty(ref this.filterDateRangeIndex, value);
        OnPropertyChanged(nameof(DisplayCustomDateSelector));
      }
    }

    /// <summary>
    /// Gets a flag that indicates whether or not the user has selected a filter date range
    /// that should display the custom date selector.
    /// </summary>
    public bool DisplayCustomDateSelector => this.filterDateRangeIndex == (int)FilterDateRange.Custom;

    /// <summary>
    /// Gets a list of the trip tag names from which to choose.
    /// </summary>
    public string[] TripTagNames => this.tripTagNames;

    /// <summary>
    /// Gets or sets the selected trip tag index.
    /// </summary>
    public int TripTagIndex
    {
      get => this.tripTagIndex;
      set
      {
        SetProperty(ref this.tripTagIndex, value);
        // The index equal to TripListBox.All selects every tag; any other index picks one entry
        // from the sorted tag array and must be within its bounds.
        var tripTags = this.tripTagIndex == (int)TripListBox.All ?
          TripTag.All : new[] { this.tripTags[this.tripTagIndex] };
        TripTag = AggregateTag.Build(tripTags);
      }
    }

    /// <summary>
    /// Applies the selected filter settings to the trip filter.
    /// </summary>
    private void ApplyChanges()
    {
      // The index is cast directly to FilterDateRange, which relies on the label order matching
      // the enum values.
      tripFilter.TimePeriod = (FilterDateRange)this.filterDateRangeIndex;
      tripFilter.Tag = this.tripTag;
      // The filter takes the clamped selection dates, not the raw MinDate and MaxDate values.
      tripFilter.FromDate = this.minSelectionDate;
      tripFilter.ToDate = this.maxSelectionDate;
    }

    /// <summary>
    /// Occurs when the view requests close.
    /// </summary>
    public event AsyncEventHandler? CloseRequested;

    public Task CloseAsync() => CancelAsync();

    #region Commands

    [RelayCommand]
    private async Task CancelAsync()
    {
      try
      {
        // Set before raising close so handlers can tell a cancel from OK; the filter is left
        // untouched.
        this.IsCanceled = true;
        // The close handler's task is discarded, so failures inside it are not caught here.
        _ = CloseRequested?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception x)
      {
        await errorService.ShowError(x);
      }
    }

    [RelayCommand]
    private async Task OKAsync()
    {
      try
      {
        // Changes are applied before close is requested so listeners see the updated filter.
        ApplyChanges();
        _ = CloseRequested?.Invoke(this, EventArgs.Empty);
      }
      catch (Exception x)
      {
        await errorService.ShowError(x);
      }
    }

    #endregion Commands
  }
}

using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.Resources.General;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using Html = WelmeBex.Resources.Html;

namespace WelmeBex.Mvvm.ViewModels.Settings;

/// <summary>
/// Information view model.
/// </summary>
public class InformationViewModel : INotifyPropertyChanged, ILifecycleResponder
{
   readonly ScanTool scanTool;
   readonly IPIDMonitor pidMonitor;
   readonly IErrorService errorService;
   NameValueRow refreshRateRow;
   NameValueRow adapterErrorCountRow;
   Action? detachErrorAdded;
   int visitCount;
   readonly string appName;
   readonly string company;
   readonly string version;
   readonly string copyright;
   readonly ObservableRangeCollection<NameValueRow> items = new();

   /// <summary>
   /// Initializes a new instance of the <see cref="InformationViewModel"/> class.
   /// </summary>
   /// <param name="appInformationService">App information service.</param>
   public InformationViewModel(ScanTool scanTool, IPIDMonitor pidMonitor, IAppInformationService appInformationService, IErrorService errorService)
   {
      this.scanTool = scanTool;
      this.pidMonitor = pidMonitor;
      this.errorService = errorService;

      appName = appInformationService.AppName;
      company = appInformationService.Company;
      version = $"{appInformationService.Version} ({appInformationService.MAUIBuild})";
      copyright = appInformationService.Copyright;
   }

   /// <inheritdoc cref="INotifyPropertyChanged.PropertyChanged"/>
   public event PropertyChangedEventHandler? PropertyChanged;

   /// <summary>
   /// Gets the name of the app.
   /// </summary>
   /// <value>The name of the app.</value>
   public string AppName => $"<b>{appName}</b>";

   /// <summary>
   /// Gets the company.
   /// </summary>
   /// <value>The company.</value>
   public string Company => company;

   /// <summary>
   /// Gets the version.
   /// </summary>
   /// <value>The version.</value>
   public string Version => $"<b>ver:</b> {version}";

   /// <summary>
   /// Gets the copyright.
   /// </summary>
   /// <value>The copyright.</value>
   public string Copyright => copyright;

   /// <summary>
   /// Gets a value indicating whether this instance has items.
   /// </summary>
   /// <value><c>true</c> if this instance has items; otherwise, <c>false</c>.</value>
   public bool HasItems => items.Count > 0;

   /// <summary>
   /// Gets the items.
   /// </summary>
   /// <value>The items.</value>
   public ObservableRangeCollection<NameValueRow> Items => items;

   /// <summary>
   /// Runs whenever the monitor reports a timing, so the refresh row tracks the current cycle
   /// length.
   /// </summary>
   void PidMonitor_NewPIDTimingAvailable(object? sender, PIDMonitorTimingEventArgs e)
   {
      // Integer division drops the fraction when the milliseconds value is an integer type, e.g.
      // 2500 gives 2 and shows "2.0".
      var refreshRateInSeconds = e.MillisecondsToRefreshAllMonitoredPIDs / 1000;
      refreshRateRow.ValueText = refreshRateInSeconds.ToString("n1") + " seconds";
   }

   /// <inheritdoc cref="ILifecycleResponder.OnSubscribed"/>
   public async void OnSubscribed()
   {
      // Things change over time, so this information is refreshed every time the user hits this page
      items.Clear();
      var visit = ++visitCount;

      // Started before the rows are built so the adapter query overlaps with the local setup; it
      // is awaited further down.
      var deviceInformationTask = scanTool.ReadDeviceInformationAsync();

      refreshRateRow = new NameValueRow
      {
         Name = Strings.RefreshRateCaption,
         ValueText = "None"
      };
      items.Add(refreshRateRow);

      // The watch counts only General errors under the adapter key; its count feeds the error row
      // below.
      var watch = errorService.AddWatch(Strings.AdapterText, [IErrorService.ErrorCategories.General]);
      adapterErrorCountRow = new NameValueRow
      {
         Name = Strings.AdapterErrorCountText,
         ValueText = watch.ErrorCount.ToString()
      };
      items.Add(adapterErrorCountRow);

      // Local handler captures this visit's watch and row; it reads the running count from the
      // watch instead of the event args.
      void ErrorAdded(object? sender, EventArgs<FailableOperationResult<object?>> e)
      {
         adapterErrorCountRow.ValueText = watch.ErrorCount.ToString();
      }

      // This handler is detached in OnUnsubscribed, keeping one subscription per visible page.
      errorService.ErrorAdded += ErrorAdded;
      detachErrorAdded = () => errorService.ErrorAdded -= ErrorAdded;

      // Adapter rows and the timing subscription appear only when the device query succeeds; on
      // failure the page shows app rows only.
      if (await deviceInformationTask is FailableOperationResult<DeviceInformation>.Success info)
      {
         items.AddRange(new[]
         {
            new NameValueRow
            {
               Name = Strings.AdapterText,
               ValueText = info.Value.DeviceName
            },
            new NameValueRow
            {
               Name = Strings.FirmwareVersionText,
               ValueText = info.Value.FirmwareID
            },
            new NameValueRow
            {
               Name = Strings.ProductionDateText,
               ValueText = info.Value.ProductionDate
            },
            new NameValueRow
            {
               Name = Strings.SerialNumberText,
               ValueText = info.Value.SerialNumber
            }
         });

         // Subscribed once per successful visit and removed in OnUnsubscribed, keeping one handler
         // per visible page.
         if (visit == visitCount)
            pidMonitor.NewPIDTimingAvailable += PidMonitor_NewPIDTimingAvailable;
      }

      // Appended after the await, so these rows always follow the adapter rows when present.
      items.Add(new NameValueRow
      {
         Name = "App Copyright",
         ValueText = Copyright
      });

      // IsHtml marks values that hold markup rather than plain text.
      items.Add(new NameValueRow{Name = Strings.TermsOfUseCaption, ValueText = Html.TermsAndConditions, IsHtml = true});
      items.Add(new NameValueRow{Name = Strings.PrivacyPolicyText, ValueText = Html.PrivacyPolicy, IsHtml = true});
   }

   /// <inheritdoc cref="ILifecycleResponder.OnUnsubscribed" />
   public void OnUnsubscribed()
   {
      // Cleared so the next visit rebuilds every row from fresh data.
      items.Clear();

      pidMonitor.NewPIDTimingAvailable -= PidMonitor_NewPIDTimingAvailable;
      visitCount++;

      detachErrorAdded?.Invoke();
      detachErrorAdded = null;
   }

   /// <summary>
   /// The page's appearing and leaving are its subscribing and unsubscribing.
   /// </summary>
   public Task OnPageAppearingAsync()
   {
      OnSubscribed();
      return Task.CompletedTask;
   }

   public Task OnPageDisappearingAsync()
   {
      OnUnsubscribed();
      return Task.CompletedTask;
   }

   public Task OnPageLoadedAsync() => Task.CompletedTask;

   public Task OnPageUnloadedAsync() => Task.CompletedTask;
}

using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.Resources.General;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;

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
   readonly string appName;
   readonly string company;
   readonly string version;
   readonly string copyright;
   readonly ObservableRangeCollection<NameValueRow> items = new();
   DateTime lastFrameTime;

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
      company = appInformationService.PackageName;
      version = $"{appInformationService.Version} ({appInformationService.PlatformName})";
      copyright = $"© {appName}";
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
   /// Runs whenever the monitor completes a frame, so the refresh row tracks the time it took to
   /// refresh all monitored PIDs.
   /// </summary>
   void PidMonitor_NewPIDTimingAvailable(object? sender, PIDFrameCompletedEventArgs e)
   {
      // The first frame only starts the clock.
      if (lastFrameTime != default)
      {
         var refreshRateInSeconds = (e.Time - lastFrameTime).TotalSeconds;
         refreshRateRow.ValueText = refreshRateInSeconds.ToString("n1") + " seconds";
      }

      lastFrameTime = e.Time;
   }

   /// <inheritdoc cref="ILifecycleResponder.OnPageAppearingAsync"/>
   public Task OnPageAppearingAsync()
   {
      // Things change over time, so this information is refreshed every time the user hits this page
      items.Clear();

      refreshRateRow = new NameValueRow
      {
         Name = Strings.RefreshRateCaption,
         ValueText = "None"
      };
      items.Add(refreshRateRow);

      // The count is the scan tool's, read as the page appears.
      adapterErrorCountRow = new NameValueRow
      {
         Name = "Adapter Errors",
         ValueText = scanTool.Status.AdapterErrorCount.ToString()
      };
      items.Add(adapterErrorCountRow);

      // The adapter row and the timing subscription appear only while connected; otherwise the
      // page shows app rows only.
      if (scanTool.IsConnected)
      {
         items.Add(new NameValueRow
         {
            Name = "Adapter",
            ValueText = scanTool.AdapterName
         });

         // Subscribed once per connected visit and removed when the page disappears, keeping one
         // handler per visible page.
         lastFrameTime = default;
         pidMonitor.PIDFrameCompleted += PidMonitor_NewPIDTimingAvailable;
      }

      items.Add(new NameValueRow
      {
         Name = "App Copyright",
         ValueText = Copyright
      });
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasItems)));
      return Task.CompletedTask;
   }

   /// <inheritdoc cref="ILifecycleResponder.OnPageDisappearingAsync" />
   public Task OnPageDisappearingAsync()
   {
      // Cleared so the next visit rebuilds every row from fresh data.
      items.Clear();

      pidMonitor.PIDFrameCompleted -= PidMonitor_NewPIDTimingAvailable;
      return Task.CompletedTask;
   }

   public Task OnPageLoadedAsync() => Task.CompletedTask;

   public Task OnPageUnloadedAsync() => Task.CompletedTask;
}

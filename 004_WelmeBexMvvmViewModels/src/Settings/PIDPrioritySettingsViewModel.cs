/*
 * Lists the monitored PIDs whose priority the user may edit, one PIDPriorityModel each, and writes
 * edits back when the page is left. LoadData rebuilds the list from
 * DataInitialization.GetMonitoredPIDs. SetDefaults reinitializes the monitor's data and reloads.
 * OnUnsubscribed, reached through OnPageDisappearingAsync, pushes every listed priority into
 * FastOrSlowPIDs and saves when a change was made. If only defaults were applied, it just
 * refreshes the monitored PIDs.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.Resources.General;
using static WelmeBex.AppCore.Services.IErrorService.ErrorCategories;

namespace WelmeBex.Mvvm.ViewModels.Settings;

using WelmeBex.OBD2;
using System.Collections.Generic;

public partial class PIDPrioritySettingsViewModel : ObservableViewModel, ILifecycleResponder
{
   readonly IErrorService errorService;
   readonly IPIDMonitor pidMonitor;
   readonly IFilePathService filePathService;
   bool wereDefaultsApplied;
   readonly List<PIDPriorityModel> pidPriorities = new();

   public PIDPrioritySettingsViewModel(IPIDMonitor pidMonitor,
                                       IFilePathService filePathService,
                                       IErrorService errorService)
   {
      this.pidMonitor = pidMonitor;
      this.filePathService = filePathService;
      this.errorService = errorService;

      LoadData();
   }

   public List<PIDPriorityModel> PIDPriorities => pidPriorities;

   // An edit of any listed priority is a change to save.
   bool WereChangesMade { get => wereChangesMade || pidPriorities.Exists(model => model.ChangesMade); set => wereChangesMade = value; }

   /// <summary>
   /// Keeps changes from model lists that LoadData throws away, since clearing the models loses
   /// their ChangesMade flags.
   /// </summary>
   bool wereChangesMade;

   [RelayCommand]
   void SetDefaults()
   {
      // Remembered so that leaving without edits still refreshes the monitor after a reset.
      wereDefaultsApplied = true;
      DataInitialization.Initialize(this.pidMonitor, this.filePathService.ApplicationDataDirectory);

      LoadData();
   }
   
   void LoadData()
   {
      // Read before Clear, because WereChangesMade also asks the current models; writing it back
      // keeps an edit made before a reload.
      var wereChangesMade = WereChangesMade;
      pidPriorities.Clear();
      var monitoredPids = DataInitialization.GetMonitoredPIDs();

      foreach (var p in monitoredPids)
      {
         // Only PIDs flagged General and not specialty get a row.
         if (p.KeyType.HasFlag(KeyType.General) is false || p.IsSpecialty)
         {
            continue;
         }

         pidPriorities.Add(new PIDPriorityModel(p, pidMonitor));
      }

      WereChangesMade = wereChangesMade;
      OnPropertyChanged(nameof(PIDPriorities));

   }

   /// <inheritdoc cref="ViewModel.OnUnsubscribed" />
   protected override void OnUnsubscribed()
   {
      base.OnUnsubscribed();

      if (WereChangesMade)
      {
         // Every listed priority is written, not only the edited ones.
         foreach (var pidModel in pidPriorities)
         {
            pidMonitor.FastOrSlowPIDs.UpdatePriorityForPID(pidModel.PartialPidBytes, pidModel.Priority);
         }

         if (!pidMonitor.FastOrSlowPIDs.Save())
         {
            // A failed save is reported without awaiting the error display.
            _ = errorService.ShowError(new SaveFailedException(IErrorService.ErrorCategories.Settings, Strings.UnableToSavePIDPriorityInformationText));
         }
      }
      else if (wereDefaultsApplied)
      {
         // Defaults applied with no edits only need the monitor to reload its PIDs.
         pidMonitor.UpdateMonitoredPIDs();
      }
   }

   public Task OnPageAppearingAsync() => Task.CompletedTask;

   /// <summary>
   /// Leaving the page saves the priorities edited.
   /// </summary>
   public Task OnPageDisappearingAsync()
   {
      OnUnsubscribed();
      return Task.CompletedTask;
   }

   public Task OnPageLoadedAsync() => Task.CompletedTask;

   public Task OnPageUnloadedAsync() => Task.CompletedTask;
}

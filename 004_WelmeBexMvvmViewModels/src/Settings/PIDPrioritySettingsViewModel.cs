using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using static WelmeBex.AppCore.Services.IErrorService.ErrorCategories;

namespace WelmeBex.Mvvm.ViewModels.Settings;

using WelmeBex.OBD2;
using System.Collections.Generic;

public partial class PIDPrioritySettingsViewModel : ObservableViewModel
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

      // Loaded in the constructor so the list is filled before the page first binds.
      LoadData();
   }

   public List<PIDPriorityModel> PIDPriorities => pidPriorities;

   bool WereChangesMade { get; set; }

   [RelayCommand]
   void SetDefaults()
   {
      wereDefaultsApplied = true;
      // Resets the stored monitoring data in the app data folder, then reloads the list from it.
      DataInitialization.Initialize(this.pidMonitor, this.filePathService.AppDataPath);

      LoadData();
   }
   
   void LoadData()
   {
      // The reload must not change the pending-save state, so the flag is saved and restored
      // around it.
      var wereChangesMade = WereChangesMade;
      pidPriorities.Clear();
      var monitoredPids = DataInitialization.GetMonitoredPIDs();

      foreach (var p in monitoredPids)
      {
         // Only general, non-specialty readings are listed for priority editing.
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

      // Explicit edits are written back and saved; a defaults reset alone only makes the monitor
      // reload its list.
      if (WereChangesMade)
      {
         foreach (var pidModel in pidPriorities)
         {
            pidMonitor.FastOrSlowPIDs.UpdatePriorityForPID(pidModel.PartialPidBytes, pidModel.Priority);
         }

         // A failed save is reported without blocking the page from leaving.
         if (!pidMonitor.FastOrSlowPIDs.Save())
         {
            _ = errorService.HandleErrorAsync(new SaveFailedException(IErrorService.ErrorCategories.Settings, Strings.UnableToSavePIDPriorityInformation));
         }
      }
      else if (wereDefaultsApplied)
      {
         pidMonitor.UpdateMonitoredPIDs();
      }
   }
}

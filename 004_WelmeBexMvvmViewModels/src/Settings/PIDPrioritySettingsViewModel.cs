using CommunityToolkit.Mvvm.Input;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;

namespace WelmeBex.Mvvm.ViewModels.Settings;

using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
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
      // Makes the monitor reload its list, then reloads the list from it.
      this.pidMonitor.UpdateMonitoredPIDs();

      LoadData();
   }
   
   void LoadData()
   {
      // The reload must not change the pending-save state, so the flag is saved and restored
      // around it.
      var wereChangesMade = WereChangesMade;
      pidPriorities.Clear();
      var monitoredPids = pidMonitor.Options.SelectedPids;

      foreach (var p in monitoredPids)
      {
         // Only numeric readings other than the user's own are listed for priority editing.
         if (p.IsNumeric is false || p is UserPID)
         {
            continue;
         }

         pidPriorities.Add(new PIDPriorityModel(p, pidMonitor));
      }

      WereChangesMade = wereChangesMade;
      OnPropertyChanged(nameof(PIDPriorities));

   }

   /// <summary>
   /// Called when the page leaves: edits or a defaults reset make the monitor reload its list.
   /// </summary>
   public void OnUnsubscribed()
   {
      if (WereChangesMade || wereDefaultsApplied)
      {
         pidMonitor.UpdateMonitoredPIDs();
      }
   }
}

using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;

namespace WelmeBex.Mvvm.ViewModels.Settings;

public class PIDPriorityModel : ObservableViewModel
{
   readonly PID pid;
   readonly IPIDMonitor pidMonitor;
   bool changesMade;
   UpdatePriority? priority;

   internal PIDPriorityModel(PID pid, IPIDMonitor pidMonitor)
   {
      this.pid = pid;
      this.pidMonitor = pidMonitor;
   }

   public string Name => pid.Name;

   public string Description => pid.Description;

   public bool ChangesMade
   {
      get => changesMade;
      private set => SetProperty(ref changesMade, value);
   }

   public UpdatePriority Priority
   {
      // Read live from the monitor until the user picks another, which is kept here until the
      // owner saves it.
      get => priority ?? pidMonitor.FastOrSlowPIDs.GetPriorityForPID(pid.PartialPidBytes);
      // Setting flags a change when the value differs from the stored priority.
      set
      {
         if (pidMonitor.FastOrSlowPIDs.GetPriorityForPID(pid.PartialPidBytes) != value)
         {
            ChangesMade = true;
         }

         priority = value;
      }
   }

   uint SchedulingPriority
   {
      set
      {
         if (pidMonitor.FastOrSlowPIDs.GetSchedulingPriorityForPID(pid.PartialPidBytes) != value)
         {
            ChangesMade = true;
         }
      }
   }

   /// <summary>
   /// The bytes of the request that names the PID, by which the monitor keeps its priority.
   /// </summary>
   internal byte[] PartialPidBytes => pid.PartialPidBytes;

   /// <summary>
   /// Lets the owner refresh the bound priority after the monitor's data changes underneath it.
   /// </summary>
   internal void NotifyPriorityChanged()
   {
      OnPropertyChanged(nameof(Priority));
   }
}

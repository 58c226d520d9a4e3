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
      // Read live from the PID each time, so the value always reflects the stored priority.
      get => pid.Priority;
      // Setting only flags a change when the value differs; the value itself is not stored here.
      set
      {
         if (pid.Priority != value)
         {
            ChangesMade = true;
         }
      }
   }

   uint SchedulingPriority
   {
      get => (uint)pid.Priority;
      set
      {
         if ((uint)pid.Priority != value)
         {
            ChangesMade = true;
         }
      }
   }

   /// <summary>
   /// Lets the owner refresh the bound priority after the monitor's data changes underneath it.
   /// </summary>
   internal void NotifyPriorityChanged()
   {
      OnPropertyChanged(nameof(Priority));
   }
}

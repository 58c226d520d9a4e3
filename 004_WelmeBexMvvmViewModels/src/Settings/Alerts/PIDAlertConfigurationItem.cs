using WelmeBex.AppCore.Alerts;
using WelmeBex.AppCore.Resources;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.Extensions;
using WelmeBex.Mvvm.Resources;
using WelmeBex.OBD2.Definitions.Bases;
using WelmeBex.OBD2.Extensions;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.Mvvm.ViewModels.Settings.Alerts;

public partial class PIDAlertConfigurationItem
   : ObservableViewModel
{
   /// <summary>
   /// Wraps one alert for editing; every user change also stamps the alert's Modified time so it
   /// can be detected as edited.
   /// </summary>
   private readonly UnitSystem unitSystem;
   private readonly PIDAlert alert;
   private readonly List<string> comparisonOptions;
   private int comparisonSelectedIndex;

   private AlertActionSettings localActiveActionSettings;
   private AlertActionSettings localInactiveActionSettings;

   public PIDAlertConfigurationItem(PIDAlert alert, UnitSystem unitSystem)
   {
      this.unitSystem = unitSystem;
      this.alert = alert;
      comparisonOptions = [.. Lists.Default.AlertThresholdComparisons.Select(o => o.GetDescription())];
   }

   internal PIDAlert Alert => alert;

   public bool IsEnabled
   {
      get => alert.Enabled;
      set
      {
         if (alert.Enabled == value)
            return;

         alert.Enabled = value;
         NotifyLoggableItemChanged();
      }
   }

   public string PidName
   {
      get
      {
         var threshold = alert.Threshold;

         // When the threshold is in the display unit system the PID itself is named; otherwise the
         // name comes from its request message.
         return threshold.UnitSystem == unitSystem
            ? threshold.Pid.Name.TryTranslate()
            : threshold.Pid.RequestMessage.Name.TryTranslate();
      }
   }

   public string UnitsName
   {
      get
      {
         var threshold = alert.Threshold;

         return threshold.UnitSystem == unitSystem
            ? threshold.Pid.Units.Name.TryTranslate()
            : threshold.Pid.RequestMessage.Units.Name.TryTranslate();
      }
   }

   public List<string> ComparisonOptions => comparisonOptions;

   /// <summary>
   /// The index maps directly into AlertThresholdComparisons, so the options list must keep that
   /// list's order.
   /// </summary>
   public int ComparisonSelectedIndex
   {
      get => comparisonSelectedIndex;
      set
      {
         if (comparisonSelectedIndex == value)
            return;

         comparisonSelectedIndex = value;
         alert.Threshold.Comparison = Lists.Default.AlertThresholdComparisons[value];
         NotifyLoggableItemChanged();
      }
   }

   public string Threshold
   {
      set
      {
         // Input that does not parse leaves the previous threshold value in place and does not
         // mark the alert modified.
         if (value.TryParseDoubleIE(out var result))
         {
            alert.Threshold.Value = result;
            NotifyLoggableItemChanged();
         }
      }
   }

   public bool UseGlobalActiveActionSettings
   {
      set
      {
         // Switching to global settings keeps the per-alert settings in a field, so switching back
         // restores them instead of starting over.
         if (value)
         {
            localActiveActionSettings = alert.ActiveActionSettings;
            alert.ActiveActionSettings = null;
         }
         else
         {
            // The first switch to local settings copies the shared settings with a "with"
            // expression, so later edits do not change the shared settings.
            localActiveActionSettings ??= alert.ParentCollection.ActiveActionSettings with { };

            alert.ActiveActionSettings = localActiveActionSettings;
         }

         NotifyLoggableItemChanged();
         OnPropertyChanged();
         OnPropertyChanged(nameof(ShouldShowLocalActiveActionSettings));
      }
   }

   public AlertActionSettings LocalActiveActionSettings => localActiveActionSettings;

   public bool UseGlobalInactiveActionSettings
   {
      set
      {
         if (value)
         {
            localInactiveActionSettings = alert.InactiveActionSettings;
            alert.InactiveActionSettings = null;
         }
         else
         {
            localInactiveActionSettings ??= alert.ParentCollection.InactiveActionSettings with { };

            alert.InactiveActionSettings = localInactiveActionSettings;
         }

         NotifyLoggableItemChanged();
         OnPropertyChanged();
         OnPropertyChanged(nameof(ShouldShowLocalInactiveActionSettings));
      }
   }

   public AlertActionSettings LocalInactiveActionSettings => localInactiveActionSettings;

   /// <summary>
   /// Stamps the time in UTC, so it does not depend on the device's time zone.
   /// </summary>
   internal void NotifyLoggableItemChanged()
   {
      alert.Modified = DateTime.UtcNow;
   }
}

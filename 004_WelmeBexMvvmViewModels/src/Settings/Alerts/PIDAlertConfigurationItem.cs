/*
 * Wraps one PID alert for editing in a list. Each setter writes straight into the alert and then
 * stamps its Modified time. The comparison is picked by index from descriptions built in the order
 * of GetAll, and the setter maps the index back through that same order. For each of the active
 * and inactive action settings, switching between global and local nulls out or restores the
 * alert's own settings, keeping the local copy in a field so that toggling back restores it.
 */
using WelmeBex.AppCore.Alerts;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources;
using System.Collections.Generic;
using System.Linq;

namespace WelmeBex.Mvvm.ViewModels.Settings.Alerts;

public partial class PIDAlertConfigurationItem
   : ObservableViewModel
{
   private readonly UnitSystem unitSystem;
   private readonly PIDAlert alert;
   /// <summary>
   /// Descriptions in GetAll order; a position in this list is the index the setter maps back to an
   /// enum value.
   /// </summary>
   private readonly List<string> comparisonOptions;
   private int comparisonSelectedIndex;

   private AlertActionSettings localActiveActionSettings;
   private AlertActionSettings localInactiveActionSettings;

   public PIDAlertConfigurationItem(PIDAlert alert, UnitSystem unitSystem)
   {
      this.unitSystem = unitSystem;
      this.alert = alert;
      comparisonOptions = [.. EnumExtensions.GetAll<AlertThresholdComparison>().Select(o => o.GetDescription())];
      // The enum's integer value is used directly as the starting index into the options.
      comparisonSelectedIndex = (int)alert.ThresholdComparison;
      // These stay null when the alert uses the global settings.
      localActiveActionSettings = alert.ActiveActionSettings;
      localInactiveActionSettings = alert.InactiveActionSettings;
   }

   internal PIDAlert Alert => alert;

   /// <summary>
   /// The alert's PID; a new one renames the item.
   /// </summary>
   public LoggableItem Pid
   {
      get => alert.LoggableItem;
      set
      {
         alert.LoggableItem = value;
         // Both names are re-announced because they are read from the alert after the item
         // changes.
         OnPropertyChanged(nameof(PidName));
         OnPropertyChanged(nameof(UnitsName));
      }
   }

   public bool IsEnabled
   {
      get => alert.IsEnabled;
      set
      {
         if (alert.IsEnabled == value)
            return;

         alert.IsEnabled = value;
         OnPropertyChanged();
         NotifyLoggableItemChanged();
      }
   }

   public string PidName
   {
      get => alert.Name;
   }

   public string UnitsName
   {
      // Uses the converter's first unit name for the current unit system, or an empty string when
      // the PID has no converter.
      get => alert.LoggableItem.PID.Converter?.UnitNames(unitSystem)[0] ?? string.Empty;
   }

   public List<string> ComparisonOptions => comparisonOptions;

   public int ComparisonSelectedIndex
   {
      get => comparisonSelectedIndex;
      set
      {
         if (comparisonSelectedIndex == value)
            return;

         comparisonSelectedIndex = value;
         alert.ThresholdComparison = EnumExtensions.GetAll<AlertThresholdComparison>()[value];
         NotifyLoggableItemChanged();
      }
   }

   public string Threshold
   {
      get => alert.Threshold.ToString();
      set
      {
         // Text that does not parse as a double is ignored, leaving the threshold and Modified
         // unchanged; "12.5" sets 12.5, while "abc" does nothing.
         if (double.TryParse(value, out var result))
         {
            alert.Threshold = result;
            NotifyLoggableItemChanged();
         }
      }
   }

   public bool UseGlobalActiveActionSettings
   {
      get => alert.ActiveActionSettings is null;
      set
      {
         if (value)
         {
            // The alert's own settings are kept here, so switching back to local restores them
            // rather than making a new copy.
            localActiveActionSettings = alert.ActiveActionSettings;
            alert.ActiveActionSettings = null;
         }
         else
         {
            // With no local settings yet, the parent collection's global settings are copied, so
            // later edits do not change the global ones.
            localActiveActionSettings ??= alert.ParentCollection.ActiveActionSettings with { };

            alert.ActiveActionSettings = localActiveActionSettings;
         }

         NotifyLoggableItemChanged();
         OnPropertyChanged();
         OnPropertyChanged(nameof(ShouldShowLocalActiveActionSettings));
         OnPropertyChanged(nameof(LocalActiveActionSettings));
      }
   }

   /// <summary>
   /// This can still hold a value while the global settings are in use, so the view should check
   /// ShouldShowLocalActiveActionSettings.
   /// </summary>
   public AlertActionSettings LocalActiveActionSettings => localActiveActionSettings;

   public bool ShouldShowLocalActiveActionSettings => !UseGlobalActiveActionSettings;

   public bool UseGlobalInactiveActionSettings
   {
      get => alert.InactiveActionSettings is null;
      set
      {
         if (value)
         {
            localInactiveActionSettings = alert.InactiveActionSettings;
            alert.InactiveActionSettings = null;
         }
         else
         {
            // Same as the active case: the global inactive settings are copied only when no local
            // ones are remembered.
            localInactiveActionSettings ??= alert.ParentCollection.InactiveActionSettings with { };

            alert.InactiveActionSettings = localInactiveActionSettings;
         }

         NotifyLoggableItemChanged();
         OnPropertyChanged();
         OnPropertyChanged(nameof(ShouldShowLocalInactiveActionSettings));
         OnPropertyChanged(nameof(LocalInactiveActionSettings));
      }
   }

   public AlertActionSettings LocalInactiveActionSettings => localInactiveActionSettings;

   public bool ShouldShowLocalInactiveActionSettings => !UseGlobalInactiveActionSettings;

   internal void NotifyLoggableItemChanged()
   {
      // Stored as UTC; this stamp is the only thing updated here.
      alert.Modified = DateTime.UtcNow;
   }
}

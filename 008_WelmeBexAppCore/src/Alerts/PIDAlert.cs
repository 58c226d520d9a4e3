using System.Xml;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Alerts;

/// <summary>
/// Alert fired when a single PID's evaluated value crosses Threshold according to
/// ThresholdComparison.
/// </summary>
public class PIDAlert : Alert
{
   private const string PIDAlertTypeName = "PIDAlert";
   private double threshold = 0.0d;
   /// <summary>
   /// New alerts default to GreaterThan with a threshold of 0.
   /// </summary>
   private AlertThresholdComparison thresholdComparison = AlertThresholdComparison.GreaterThan;
   private PIDLoggableItem loggableItem;

    internal override string TypeName => PIDAlertTypeName;

   public double Threshold
   {
      get => threshold;
      set => SetProperty( ref threshold, value );
   }

   public AlertThresholdComparison ThresholdComparison
   {
      get => thresholdComparison;
      set => SetProperty( ref thresholdComparison, value );
   }

   public required PIDLoggableItem LoggableItem
   {
      get => loggableItem;
      set => SetProperty( ref loggableItem, value );
   }

   protected override void ToXmlCore( XmlTextWriter writer, System.Globalization.CultureInfo cultureInfo )
   {
   }
}

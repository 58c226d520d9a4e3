/*
 * Represents an alert on one PID's value: the loggable item to watch, a threshold, and the
 * comparison that AlertMonitor applies to each new reading of that PID. Its messages name the item
 * and keep a {Threshold} token in the text. ToXmlCore and FromXml store the threshold, the
 * comparison and the item in one element, and both must use the same culture.
 */
using System.Xml;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Alerts;

public class PIDAlert : Alert
{
   private const string PIDAlertTypeName = "PIDAlert";
   private double threshold = 0.0d;
   private AlertThresholdComparison thresholdComparison = AlertThresholdComparison.GreaterThan;
   private LoggableItem loggableItem;

    internal override string TypeName => PIDAlertTypeName;

   public override string Name => loggableItem.Title;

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

   /// <summary>
   /// Declared required, so every object initializer must set it, as FromXml does.
   /// </summary>
   public required LoggableItem LoggableItem
   {
      get => loggableItem;
      set => SetProperty( ref loggableItem, value );
   }

   /// <summary>
   /// The double braces leave a literal {Threshold} token in the text, so for a value of "105" the
   /// message ends in "{Threshold}: 105".
   /// </summary>
   internal override string GetActiveAlertMessage( string alertValue ) =>
      $"{Name} {thresholdComparison.GetDescription()} {{Threshold}}: {alertValue}";

   internal override string GetInactiveAlertMessage() => $"{Name}: OK";

   protected override void ToXmlCore( XmlTextWriter writer, System.Globalization.CultureInfo cultureInfo )
   {
      // The threshold and comparison are written as attributes on this element, with the item's
      // own XML nested inside it.
      writer.WriteStartElement( TagNames.LoggableItem );
      writer.WriteAttributeString( AttributeNames.Threshold, threshold.ToString( cultureInfo ) );
      writer.WriteAttributeString( AttributeNames.ThresholdComparison, thresholdComparison.ToString() );
      loggableItem.ToXml( writer, cultureInfo );
      writer.WriteEndElement();
   }

   /// <summary>
   /// Reads an alert written by ToXml; one whose PID isn't found reads as null.
   /// </summary>
   internal static PIDAlert? FromXml( XmlElement element, System.Globalization.CultureInfo cultureInfo )
   {
      XmlElement itemElement = element[TagNames.LoggableItem]!;
      var item = LoggableItem.FromXml( itemElement );
      if( item is null )
         return null;

      // The parse result is ignored, so a missing or unknown name leaves comparison at its
      // default, GreaterThan.
      Enum.TryParse( itemElement.GetAttribute( AttributeNames.ThresholdComparison ), out AlertThresholdComparison comparison );
      // double.Parse throws if the threshold attribute is missing or was written in another
      // culture. IsEnabled and both action settings are read from the outer element, not from the
      // item's element.
      return new PIDAlert
      {
         LoggableItem = item,
         Threshold = double.Parse( itemElement.GetAttribute( AttributeNames.Threshold ), cultureInfo ),
         ThresholdComparison = comparison,
         IsEnabled = XmlConvert.ToBoolean( element.GetAttribute( AttributeNames.IsEnabled ) ),
         ActiveActionSettings = AlertActionSettings.FromXml( element[TagNames.ActiveActionSettings], cultureInfo ),
         InactiveActionSettings = AlertActionSettings.FromXml( element[TagNames.InactiveActionSettings], cultureInfo )
      };
   }
}

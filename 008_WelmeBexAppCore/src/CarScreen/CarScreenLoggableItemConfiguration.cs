/*
 * Holds what a car screen item shows, its name and icon, plus the trouble code page settings, and
 * writes them to and reads them from XML. Setters mark a change only when the value differs,
 * through the inherited IsSaveRequired flag for items and ConfigurationChanged for trouble codes.
 * Each ToXml writes one element, and the matching FromXml reads the children of such an element by
 * the same names, so written text parses back.
 */
using WelmeBex.Utilities.TripManagement;
using System.Globalization;
using System.Xml;

namespace WelmeBex.AppCore.CarScreen
{
    public abstract class CarScreenLoggableItemConfiguration : WelmeBex.Utilities.LoggableItemConfiguration
    {
        private string name;
        private CarScreenImage image;

        public CarScreenLoggableItemConfiguration(string name)
        {
            this.name = name;
            // A new item starts with the Information icon, the same fallback that FromXml uses.
            this.image = CarScreenImage.Information;
        }

        public string Name
        {
            set
            {
                if (value != name)
                {
                    name = value;
                    IsSaveRequired = true;
                }
            }
        }

        public CarScreenImage Image
        {
            set
            {
                if (value != image)
                {
                    image = value;
                    IsSaveRequired = true;
                }
            }
        }

        /// <summary>
        /// Each subclass maps the stored icon to the image source returned here.
        /// </summary>
        public string ImageSource => GetImageSource(image);

        protected abstract string GetImageSource(CarScreenImage image);

        internal void ResetSaveRequired()
        {
            IsSaveRequired = false;
        }

        internal void ToXml(XmlTextWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("Item");
            // Writes the runtime subclass name, not this base class name.
            writer.WriteAttributeString("Type", GetType().Name);
            writer.WriteStartElement("Name");
            writer.WriteString(name);
            writer.WriteEndElement();
            writer.WriteStartElement("Image");
            // The member name is written, e.g. FuelPump rather than the Description text Fuel
            // Pump; a member renamed later no longer parses on reading and loads as Information.
            writer.WriteString(image.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        internal void FromXml(XmlNode node, CultureInfo cultureInfo)
        {
            // A missing Name element loads as an empty name.
            name = node.SelectSingleNode("Name")?.InnerText ?? string.Empty;

            var imageText = node.SelectSingleNode("Image")?.InnerText ?? nameof(CarScreenImage.Information);

            // Image text that names no member falls back to Information and sets IsSaveRequired,
            // so the item is marked as needing a save; a missing Image element reads as
            // Information and is not marked.
            if (Enum.TryParse(imageText, out CarScreenImage carScreenImage))
            {
                image = carScreenImage;
            }
            else
            {
                image = CarScreenImage.Information;
                IsSaveRequired = true;
            }
        }
    }

    public class CarScreenTroubleCodeConfiguration
    {
        private bool configurationChanged;
        private bool displayTroubleCodesPage;
        private bool readEnhancedCodes;

        internal bool ConfigurationChanged { set { configurationChanged = value; } }

        public bool DisplayTroubleCodesPage
        {
            set
            {
                if (value != displayTroubleCodesPage)
                {
                    displayTroubleCodesPage = value;
                    ConfigurationChanged = true;
                }
            }
        }

        public bool ReadEnhancedCodes
        {
            set
            {
                if (value != readEnhancedCodes)
                {
                    readEnhancedCodes = value;
                    ConfigurationChanged = true;
                }
            }
        }

        internal void ToXml(XmlTextWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("TroubleCodes");
            writer.WriteStartElement("DisplayTroubleCodesPage");
            writer.WriteString(displayTroubleCodesPage.ToString());
            writer.WriteEndElement();
            writer.WriteStartElement("ReadEnhancedCodes");
            writer.WriteString(readEnhancedCodes.ToString());
            writer.WriteEndElement();
            writer.WriteEndElement();

        }

        internal void FromXml(XmlNode node, CultureInfo cultureInfo)
        {
            // A missing element reads as True; any other text must be True or False, ignoring
            // case, or bool.Parse throws FormatException. ToXml writes the bool.ToString output,
            // True or False, which parses back.
            displayTroubleCodesPage = bool.Parse(node.SelectSingleNode("DisplayTroubleCodesPage")?.InnerText ?? "True");
            readEnhancedCodes = bool.Parse(node.SelectSingleNode("ReadEnhancedCodes")?.InnerText ?? "True");
        }
    }
}

using WelmeBex.Utilities.Services;
using System.Globalization;
using System.Xml;

namespace WelmeBex.AppCore.CarScreen
{
    /// <summary>
    /// Base class for car screen configuration objects
    /// </summary>
    public abstract class CarScreenConfiguration
    {
        /// <summary>
        /// Written as an attribute on the root element so readers can tell file layouts apart.
        /// </summary>
        private static readonly string FileVersion = "V2.0";

        /// <summary>
        /// Builds a new <see cref="CarScreenConfiguration"/>
        /// </summary>
        protected CarScreenConfiguration(
            IFilePathService filePathService)
        {
            this.filePathService = filePathService;

            // A virtual-style call made from the base constructor runs before the derived
            // constructor.
            this.CreateDefaultConfiguration();
        }

        private bool itemConfigurationsChanged = false;
        private readonly IFilePathService filePathService;
        private readonly List<CarScreenLoggableItemConfiguration> itemConfigurations = new();

        /// <summary>
        /// The file is kept in the user data folder under a fixed name, so every instance shares
        /// it.
        /// </summary>
        private string Filepath => System.IO.Path.Combine(filePathService.UserDataPath, "CarScreenConfig.xml");

        /// <summary>
        /// Returns the number of item configurations
        /// </summary>
        public int NumberOfItemConfigurations => itemConfigurations.Count;

        /// <summary>
        /// Returns the trouble code configuration
        /// </summary>
        public CarScreenTroubleCodeConfiguration TroubleCodeConfiguration { get; } = new CarScreenTroubleCodeConfiguration();

        /// <summary>
        /// Returns the logging item configurations enumerator
        /// </summary>
        public IEnumerable<CarScreenLoggableItemConfiguration> ItemConfigurations => itemConfigurations;

        /// <summary>
        /// Removes an item configuration
        /// </summary>
        /// <param name="configuration"></param>
        public void RemoveConfiguration(CarScreenLoggableItemConfiguration configuration)
        {
            // Only an actual removal marks the list dirty and raises RequiredPIDsChanged.
            if (itemConfigurations.Contains(configuration))
            {
                // If any of the items being removed are in the required PIDs list they need to be removed.
                itemConfigurations.Remove(configuration);
                itemConfigurationsChanged = true;

                OnRequiredPIDsChanged();
            }
        }

        /// <summary>
        /// Inserts the given <see cref="CarScreenLoggableItemConfiguration"/> at the given index
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="configuration">The configuration</param>
        public void Insert(int index, CarScreenLoggableItemConfiguration configuration)
        {
            // Duplicates are ignored. The index must be from 0 to Count, or List.Insert throws.
            // Only an actual insertion raises RequiredPIDsChanged.
            if (itemConfigurations.Contains(configuration) == false)
            {
                itemConfigurations.Insert(index, configuration);
                itemConfigurationsChanged = true;

                OnRequiredPIDsChanged();
            }
        }

        /// <summary>
        /// Saves the configuration
        /// </summary>
        void Save()
        {
            // Writes only when the item list changed. Changes to the trouble code settings alone
            // do not trigger a write.
            if (itemConfigurationsChanged)
            {
                // Disposing the writer closes the file, and any open elements are ended then.
                using (var writer = new XmlTextWriter(Filepath, System.Text.Encoding.UTF8))
                {
                    writer.Formatting = Formatting.Indented;
                    writer.Indentation = 4;
                    writer.WriteStartDocument();
                    writer.WriteStartElement("CarScreenConfig");
                    writer.WriteAttributeString("FileVersion", FileVersion);

                    // The current culture is passed through, so locale-dependent values may differ
                    // between devices.
                    var cultureInfo = CultureInfo.CurrentCulture;

                    TroubleCodeConfiguration.ToXml(writer, cultureInfo);

                    writer.WriteStartElement("Items");
                    foreach (var configuration in itemConfigurations)
                    {
                        configuration.ToXml(writer, cultureInfo);
                    }
                    writer.WriteEndElement();
                }

                // Cleared only after the file is written. If the write throws, the flag stays set
                // so a later save tries again.
                itemConfigurationsChanged = false;
            }
        }

        private void CreateDefaultConfiguration()
        {
        }

        /// <summary>
        /// Event for when the required PIDs change
        /// </summary>
        public event EventHandler? RequiredPIDsChanged;

        /// <summary>
        /// Called when the required PIDs change
        /// </summary>
        protected void OnRequiredPIDsChanged()
        {
            RequiredPIDsChanged?.Invoke(this, EventArgs.Empty);
        }

        protected abstract CarScreenLoggableItemConfiguration CreateNewItemConfiguration(string name);
    }
}

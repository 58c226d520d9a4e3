/*
 * Saves recorded diagnostic sessions as XML logs, plain or gzip-compressed, and reads them back.
 * It also turns raw trouble-code bytes into code strings and texts, and supplies localized
 * property attributes, event-argument types and the namespace's exceptions. On save, RecordedData
 * writes a header of session settings and the current static scale values, then asks each
 * RecordedDataItem to write its own PID, response and time. On load, FromXml rebuilds those items,
 * rebases their times to the first item, and writes the saved scales back into the static scale
 * fields, which changes them for the whole process. DTCDecoder loads an optional custom text file
 * lazily and checks it before the built-in code resources.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.Resources;
using System.Xml;
using System.IO;
using System.Globalization;
using WelmeBex.DtcDatabase;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2
{
    #region Global Classes
    /// <summary>
    /// Custom Description Attribute that allows us to use localized values from a resx file.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ResourcefulDescriptionAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Set on the first read of Description so the resource lookup runs only once; later reads
        /// return the text already stored in the base attribute.
        /// </summary>
        bool replaced = false;

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="resourceKey">PropertyGrid Description resource key</param>
        public ResourcefulDescriptionAttribute(string resourceKey)
            : base(resourceKey)
        { }

        /// <summary>
        /// Gets the ResourceManager
        /// </summary>
        public virtual ResourceManager ResourceManager
        {
            // Virtual so a derived attribute can point lookups at another resource set; by default
            // the library's own resources are used.
            get { return WelmeBex.OBD2.Properties.Resources.ResourceManager; }
        }

        /// <summary>
        /// Gets the CultureInfo
        /// </summary>
        public virtual CultureInfo Culture
        {
            // Passed as-is to GetString; when it is null, ResourceManager looks up strings in the
            // current UI culture.
            get { return WelmeBex.OBD2.Properties.Resources.Culture; }
        }

        /// <summary>
        /// Gets the description stored in this attribute
        /// </summary>
        public override string Description
        {
            get
            {
                if (!this.replaced)
                {
                    this.replaced = true;
                    // At this point base.Description still holds the resource key given to the
                    // constructor, so it serves as the lookup key. Assigning DescriptionValue
                    // overwrites that key, and later reads of base.Description return the
                    // looked-up text instead.
                    this.DescriptionValue = this.ResourceManager.GetString(base.Description, this.Culture);
                }

                return base.Description;
            }
        }
    }

    /// <summary>
    /// Custom Category Attribute that allows us to use localized values from a resx file.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ResourcefulCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// Kept here because the parameterless base constructor is used, so the base attribute
        /// never receives the key.
        /// </summary>
        private string resourceKey;
        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="resourceKey">PropertyGrid Category resource key</param>
        public ResourcefulCategoryAttribute(string resourceKey)
        {
            this.resourceKey = resourceKey;
        }

        /// <summary>
        /// Gets the ResourceManager
        /// </summary>
        public virtual ResourceManager ResourceManager
        {
            get { return WelmeBex.OBD2.Properties.Resources.ResourceManager; }
        }

        /// <summary>
        /// Gets the CultureInfo
        /// </summary>
        public virtual CultureInfo Culture
        {
            get { return WelmeBex.OBD2.Properties.Resources.Culture; }
        }

        /// <summary>
        /// Looks up the localized version of the passed-in string value and returns it.
        /// </summary>
        /// <param name="value">The string to look up</param>
        /// <returns>The localized string</returns>
        protected override string GetLocalizedString(string value)
        {
            // CategoryAttribute calls this with its own stored category value, and the override
            // ignores that value in favour of the key saved by the constructor.
            return this.ResourceManager.GetString(this.resourceKey, this.Culture);
        }
    }

    /// <summary>
    /// Custom DislayName Attribute that allows us to use localized values from a resx file.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class ResourcefulDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// The key is kept here because DisplayName is overridden and the base attribute is built
        /// without it.
        /// </summary>
        private string resourceKey;
        private bool replaced = false;
        /// <summary>
        /// Holds the empty string until the first read of DisplayName fills it from resources.
        /// </summary>
        private string displayNameValue = string.Empty;

        /// <summary>
        /// class constructor
        /// </summary>
        /// <param name="resourceKey">PropertyGrid DisplayName resource key</param>
        public ResourcefulDisplayNameAttribute(string resourceKey)
        {
            this.resourceKey = resourceKey;
        }

        /// <summary>
        /// Gets the ResourceManager
        /// </summary>
        public virtual ResourceManager ResourceManager
        {
            get { return WelmeBex.OBD2.Properties.Resources.ResourceManager; }
        }

        /// <summary>
        /// Gets the CultureInfo
        /// </summary>
        public virtual CultureInfo Culture
        {
            get { return WelmeBex.OBD2.Properties.Resources.Culture; }
        }

        /// <summary>
        /// Gets the DisplayName stored in this attribute
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (!this.replaced)
                {
                    this.replaced = true;
                    // Runs the lookup once; every later read returns the cached result, even if
                    // the culture changes afterwards.
                    this.displayNameValue = this.ResourceManager.GetString(this.resourceKey, this.Culture);
                }
                return this.displayNameValue;
            }
        }
    }

    /// <summary>
    /// Custom EventArgs class that holds a message in order to implement an event handler structure that can transmit messages.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        private string message;

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="message">Message to store</param>
        public MessageEventArgs(string message)
        {
            // The message is fixed at construction; the class offers no way to change it.
            this.message = message;
        }

        /// <summary>
        /// Gets the message string
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }
    }

    /// <summary>
    /// Class that encapsulates the data recorded from a diagnostic session in a way that can be serialized to XML
    /// </summary>
    public class RecordedData : System.Collections.Generic.IEnumerable<RecordedDataItem>
    {
        /// <summary>
        /// File extension used for recorded data log files
        /// </summary>
        public const string RecordedDataLogFileExtension = "tdl";

        /// <summary>
        /// File extension used for recorded data compressed log files
        /// </summary>
        public const string RecordedDataLogFileExtensionCompressed = "tdlz";

        /// <summary>
        /// Written as the version attribute of the log element; FromXml does not read it back.
        /// </summary>
        private const string CurrentXmlVersion = "1.00";

        #region Private Fields
        /// <summary>
        /// Live list shared by Add and the file-writing ToXml, which both lock on it; the file
        /// writer empties it after saving.
        /// </summary>
        private List<RecordedDataItem> recordedData;
        private DateTime creationTime;
        private CommunicationProtocol communicationProtocol;
        private string vin;
        private string activeECU;
        /// <summary>
        /// Filled on the first GetRecordedPIDs call and kept from then on.
        /// </summary>
        private List<PID> pids;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the creation time of the object
        /// </summary>
        public DateTime CreationTime
        {
            get { return this.creationTime; }
        }

        /// <summary>
        /// Gets or sets the CommunicationProtocol used
        /// </summary>
        public CommunicationProtocol CommunicationProtocol
        {
            get { return this.communicationProtocol; }
            internal set { this.communicationProtocol = value; }
        }

        /// <summary>
        /// Gets or sets the VIN of the vehicle or ECU
        /// </summary>
        public string VIN
        {
            get { return this.vin; }
            internal set { this.vin = value; }
        }

        /// <summary>
        /// Gets or sets the selected ECU device id
        /// </summary>
        public string ActiveECU
        {
            get { return this.activeECU; }
            internal set { this.activeECU = value; }
        }

        /// <summary>
        /// Gets whether or not headers were enabled during data recording. Affects how data can be played back and how it appears in output files.
        /// </summary>
        public bool HeadersEnabled
        {
            // Set only through the constructor; FromXml passes the value read from the HeadersOn
            // element, or false when that element is absent.
            get { return this.headersEnabled; }
        }
        #endregion

        internal List<RecordedDataItem> RecordedDataItems 
        { 
            // Hands out the live list itself, so callers see and change the same items this object
            // writes and enumerates.
            get { return this.recordedData; } 
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        internal RecordedData()
            : this(DateTime.Now)
        {
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        internal RecordedData(DateTime creationTime)
            : this(creationTime, new List<RecordedDataItem>(5000), CommunicationProtocol.SAEJ1850VPW, null, "10", true)
        {
        }

        #region private field declarations

        /// <summary>
        /// The initializer is always overwritten, because every constructor chains to the
        /// six-argument one, which assigns the value passed in.
        /// </summary>
        private bool headersEnabled=true;
        #endregion

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="creationTime">Creation time of the object</param>
        /// <param name="data">Recorded Data</param>
        /// <param name="communicationProtocol">Communication Protocol</param>
        /// <param name="vin">Vehicle VIN</param>
        /// <param name="activeECU">Active ECU</param>
        /// <param name="headersEnabled">Were command headers enabled?</param>
        internal RecordedData(DateTime creationTime, List<RecordedDataItem> data, 
            CommunicationProtocol communicationProtocol, string vin, string activeECU, bool headersEnabled)
        {
            this.creationTime = creationTime;
            // Keeps the caller's list rather than a copy, so later changes through either
            // reference affect both.
            this.recordedData = data;
            this.communicationProtocol = communicationProtocol;
            this.vin = vin;
            this.activeECU = activeECU;
            this.headersEnabled = headersEnabled;
        }

        /// <summary>
        /// Get the list of recorded PIDs contained in this log file.
        /// </summary>
        /// <returns></returns>
        public List<PID> GetRecordedPIDs()
        {
            // Built once from the items present at the first call; items added later do not appear
            // in the cached list.
            if (this.pids == null)
            {
                this.pids = new List<PID>();
                foreach (RecordedDataItem item in this.recordedData)
                {
                    // Duplicates are removed with List.Contains, which compares PIDs through their
                    // Equals method, so the list keeps first-seen order.
                    if (!this.pids.Contains(item.PID))
                    {
                        this.pids.Add(item.PID);
                    }
                }
            }
            // Returns the cached list itself, so a caller that changes it changes what later calls
            // return.
            return this.pids;
        }

        /// <summary>
        /// Adds a RecordedDataItem to this object.
        /// </summary>
        /// <param name="item"></param>
        public void Add(RecordedDataItem item)
        {
            // Locks the same list that the file-writing ToXml locks, so an item cannot be added
            // while the list is being written or cleared.
            lock (this.recordedData)
            {
                this.recordedData.Add(item);
            }
        }

        internal void ToXml(string fileName, bool isCompressed, CultureInfo cult)
        {
            // The lock is taken before the null check, so the list must already exist here; every
            // constructor supplies one.
            lock(this.recordedData)
            {
                // With no items, no file is created or overwritten, and control goes straight to
                // clearing the list.
                if ((this.recordedData != null) && (this.recordedData.Count > 0))
                {
                    // FileMode.Create truncates an existing file of the same name, so an earlier
                    // log at that path is replaced.
                    using (FileStream fs = new FileStream(fileName, FileMode.Create))
                    {
                        if (isCompressed)
                        {
                            // The XML is written through the gzip stream into the file. Disposing
                            // the gzip stream at the end of this block flushes the compressed
                            // trailer before the file stream closes.
                            using (System.IO.Compression.GZipStream gZipStream = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Compress))
                            {
                                this.ToXml(gZipStream, cult);
                            }
                        }
                        else
                        {
                            this.ToXml(fs, cult);
                        }
                    }
                }
                // Runs whether or not a file was written, so the items are dropped after saving. A
                // second call finds the list empty and creates no file.
                this.recordedData.Clear();
            }
        }

        internal void ToXml(Stream sw, CultureInfo cultureInfo)
        {
            // Disposing this writer closes any elements still open and also closes the stream it
            // was given.
            using (System.Xml.XmlTextWriter writer = new System.Xml.XmlTextWriter(sw, Encoding.UTF8))
            {
                writer.Formatting = System.Xml.Formatting.Indented;
                // Nested elements are indented by one character per level, which keeps large logs
                // smaller than the default indentation would.
                writer.Indentation = 1;

                writer.WriteStartDocument();
                writer.WriteStartElement("log");
                writer.WriteAttributeString("version", CurrentXmlVersion);
                // The culture name is stored so that FromXml can parse dates and numbers with the
                // same culture that formatted them.
                writer.WriteAttributeString("culture", cultureInfo.Name);

                writer.WriteStartElement("CreationTime");
                // Uses the culture's default date and time format, which FromXml reads back with
                // DateTime.Parse under the same culture. Fractions of a second are not kept by
                // that format.
                writer.WriteString(this.creationTime.ToString(cultureInfo));
                writer.WriteEndElement();

                writer.WriteStartElement("CommunicationProtocol");
                // Written as the enum member name, which FromXml turns back into the enum with
                // Enum.Parse.
                writer.WriteString(this.communicationProtocol.ToString());
                writer.WriteEndElement();

                // VIN is optional: no element is written when it is null or empty, and the reader
                // then leaves it null.
                if (!string.IsNullOrEmpty(this.vin))
                {
                    writer.WriteStartElement("VIN");
                    writer.WriteString(this.vin);
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("ActiveECU");
                writer.WriteString(this.activeECU);
                writer.WriteEndElement();

                writer.WriteStartElement("HeadersOn");
                writer.WriteString(this.headersEnabled.ToString(cultureInfo));
                writer.WriteEndElement();

                // Records the static scale values that were in effect when the log was saved, so
                // that reading the log restores the same scaling.
                writer.WriteStartElement("TestConfig1");
                writer.WriteStartElement("EquivalenceRatioScale");
                writer.WriteString(ConverterOptions.Default.TestConfiguration.LambdaScaleFactor.ToString(cultureInfo));
                writer.WriteEndElement();
                writer.WriteStartElement("OxygenSensorVoltageScale");
                writer.WriteString(ConverterOptions.Default.TestConfiguration.OxygenSensorLambdaVoltageScaleFactor.ToString(cultureInfo));
                writer.WriteEndElement();
                writer.WriteStartElement("OxygenSensorCurrentScale");
                writer.WriteString(ConverterOptions.Default.TestConfiguration.OxygenSensorLambdaCurrentScaleFactor.ToString(cultureInfo));
                writer.WriteEndElement();
                writer.WriteStartElement("IntakeManifoldPressureScale");
                writer.WriteString(ConverterOptions.Default.TestConfiguration.IntakeManifoldPressureScaleFactor.ToString(cultureInfo));
                writer.WriteEndElement();
                writer.WriteEndElement();

                // MassAirFlowScale is written in its own section, and the reader handles it
                // separately from the TestConfig1 values.
                writer.WriteStartElement("TestConfig2");
                writer.WriteStartElement("MassAirFlowScale");
                writer.WriteString(ConverterOptions.Default.TestConfiguration.MassAirFlowRateScaleFactor.ToString(cultureInfo));
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("ECUData");

                foreach (RecordedDataItem item in this.recordedData)
                {
                    // Each item is written under the short element name "i", with short child
                    // names, to keep logs small; the reader also accepts the longer names.
                    writer.WriteStartElement("i");
                    item.ToXml(writer, cultureInfo);
                    writer.WriteEndElement();
                }
               
                // Closes ECUData only; the log element is closed when the writer is disposed.
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Retun RecordedData object from file.
        /// </summary>
        /// <param name="fileName">Log file name</param>
        /// <returns>RecordedData object</returns>
        public static RecordedData FromXml(string fileName)
        {
            // Defaults used for any header element the file lacks. An absent HeadersOn gives false
            // here, whereas the internal constructors default to true.
            List<RecordedDataItem> recordedData = new List<RecordedDataItem>();

            DateTime timeStamp = DateTime.Now;
            CommunicationProtocol communicationProtocol = CommunicationProtocol.SAEJ1850VPW;
            string vin = null;
            string activeECU = "10";
            bool headersEnabled = false;

            // Path.GetExtension returns the dot and extension, for example ".tdlz", which ends
            // with the compressed extension and selects gzip decompression; ".tdl" does not end
            // with it, so the file is read as plain XML.
            bool isCompressed = Path.GetExtension(fileName).EndsWith(RecordedDataLogFileExtensionCompressed);

            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, loading does not fetch external resources such as DTDs or
                // entities that the file refers to.
                xmldoc.XmlResolver = null;

                if (!isCompressed)
                {
                    xmldoc.Load(fs);
                }
                else
                {
                    using (System.IO.Compression.GZipStream uncompressedStream = new System.IO.Compression.GZipStream(fs, System.IO.Compression.CompressionMode.Decompress))
                    {
                        xmldoc.Load(uncompressedStream);
                    }
                }

                // Only the top-level children of the document are searched. If there is no log
                // element, nothing is read and a RecordedData with the default values and no items
                // is returned.
                XmlNode log = FindFirst("log", xmldoc.ChildNodes);
                if (log != null)
                {
                    // Requires a culture attribute on the log element; every date and number below
                    // is parsed with the culture it names.
                    CultureInfo cultureInfo = CultureInfo.GetCultureInfo(log.Attributes["culture"].Value);

                    foreach (XmlNode node in log.ChildNodes)
                    {
                        switch (node.Name)
                        {
                            case "CreationTime":
                                // Parsed with the culture the file was written in, so a date
                                // written as day/month is not read as month/day on a machine with
                                // another culture.
                                timeStamp = DateTime.Parse(node.InnerText, cultureInfo);
                                break;
                            case "CommunicationProtocol":
                                // The name must match an enum member exactly; an unknown name
                                // throws and stops the whole load.
                                communicationProtocol = (CommunicationProtocol)(Enum.Parse(typeof(CommunicationProtocol), node.InnerText));
                                break;
                            case "VIN":
                                vin = node.InnerText;
                                break;
                            case "ActiveECU":
                                activeECU = node.InnerText;
                                break;
                            case "HeadersOn":
                                // bool.Parse accepts "True" or "False" in any case; other text
                                // throws.
                                headersEnabled = bool.Parse(node.InnerText);
                                break;
                            case "TestConfig1":
                                foreach (XmlNode subnode in node.ChildNodes)
                                {
                                    switch (subnode.Name)
                                    {
                                        case "EquivalenceRatioScale":
                                            // Writes the file's value into the process-wide
                                            // scale, so decoding elsewhere changes after a log is
                                            // read; the voltage and current ratios use it too.
                                            ConverterOptions.Default.TestConfiguration.LambdaScaleFactor = double.Parse(subnode.InnerText, cultureInfo);
                                            break;
                                        case "OxygenSensorVoltageScale":
                                            // Like the scales above, this replaces a static value
                                            // that every later decode uses, not just this log.
                                            ConverterOptions.Default.TestConfiguration.OxygenSensorLambdaVoltageScaleFactor = double.Parse(subnode.InnerText, cultureInfo);
                                            break;
                                        case "OxygenSensorCurrentScale":
                                            ConverterOptions.Default.TestConfiguration.OxygenSensorLambdaCurrentScaleFactor = double.Parse(subnode.InnerText, cultureInfo);
                                            break;
                                        case "IntakeManifoldPressureScale":
                                            ConverterOptions.Default.TestConfiguration.IntakeManifoldPressureScaleFactor = double.Parse(subnode.InnerText, cultureInfo);
                                            break;
                                    }
                                }
                                break;
                            case "TestConfig2":
                                foreach (XmlNode subnode in node.ChildNodes)
                                {
                                    switch (subnode.Name)
                                    {
                                        case "MassAirFlowScale":
                                            // Restores the mass air flow scale saved in
                                            // TestConfig2 into the static field used by Lambda.
                                            ConverterOptions.Default.TestConfiguration.MassAirFlowRateScaleFactor = double.Parse(subnode.InnerText, cultureInfo);
                                            break;
                                    }
                                }
                                break;
                            case "ECUData":
                                // Times are stored relative to the first accepted item. For
                                // example, items saved at 12.5 and 13.0 seconds load as 0 and 0.5.
                                double firstRecordEllapsedTime = 0;
                                foreach (XmlNode subnode in node.ChildNodes)
                                {
                                    switch (subnode.Name)
                                    {
                                        case "Item":
                                        case "i":
                                            // Items without a PID come back as null and are
                                            // skipped, so they neither appear in the list nor set
                                            // the baseline time.
                                            RecordedDataItem item = RecordedDataItem.FromXml(subnode, cultureInfo);
                                            if (item != null)
                                            {
                                                if (recordedData.Count == 0)
                                                {
                                                    // The first item added sets the baseline, and it
                                                    // then becomes 0 itself on the next step.
                                                    firstRecordEllapsedTime = item.EllapsedSeconds;
                                                }

                                                // Shifts every item, including the first, by the
                                                // same baseline, so relative spacing between items
                                                // is preserved.
                                                item.EllapsedSeconds -= firstRecordEllapsedTime;

                                                recordedData.Add(item);
                                            }
                                            break;
                                    }
                                }
                                break;
                        }
                    }
                }
            }

            // The loaded list is passed in directly, so the new object owns it and nothing else
            // holds a reference to it.
            return new RecordedData(timeStamp, recordedData, communicationProtocol, vin, activeECU, headersEnabled);
        }

        /// <summary>
        /// Compares names exactly and case-sensitively among the given nodes only, without
        /// descending into children; returns the first match, or null when there is none.
        /// </summary>
        private static XmlNode FindFirst(string nodeName, XmlNodeList nodes)
        {
            XmlNode node = null;

            foreach (XmlNode localNode in nodes)
            {
                if (localNode.Name.Equals(nodeName))
                {
                    node = localNode; 
                    break;
                }
            }

            return node;
        }

        /// <summary>
        /// Gets the total time ellapsed in seconds for this RecordedData object.
        /// </summary>
        public double TotalTime
        {
            // Requires at least one item, because an empty list makes the index -1 and throws. For
            // a loaded log the last item's time is the duration, since times start at 0.
            get { return this.recordedData[this.recordedData.Count - 1].EllapsedSeconds; }
        }

        #region IEnumerable<RecordedDataItem> Members

        /// <summary>
        /// Gets the IEnumerator in a strongly typed manner.
        /// </summary>
        /// <returns>Recorded data for this log</returns>
        public IEnumerator<RecordedDataItem> GetEnumerator()
        {
            // Enumerates the live list without taking the lock, so an Add during enumeration makes
            // the enumerator throw InvalidOperationException.
            return this.recordedData.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }

    /// <summary>
    /// Class that encapsulates data recorded during testing of a PID
    /// </summary>
    public class RecordedDataItem
    {
        private PID pid;
        private string response;
        private double ellapsedSeconds;

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="pid">PID being tested</param>
        /// <param name="response">ECU response to sending the message</param>
        /// <param name="ellapsedSeconds">Time in seconds to save this record</param>
        public RecordedDataItem(PID pid, string response, double ellapsedSeconds)
        {
            this.pid = pid;
            this.response = response;

            // Null and empty responses are kept as they are; any other response loses its leading
            // and trailing whitespace before being stored.
            if (!string.IsNullOrEmpty(this.response))
            {
                this.response = this.response.Trim();
            }

            this.ellapsedSeconds = ellapsedSeconds;
        }

        /// <summary>
        /// Gets the PID tested
        /// </summary>
        public PID PID
        {
            get { return this.pid; }
        }

        /// <summary>
        /// Gets the recorded response
        /// </summary>
        public string Response
        {
            get { return this.response; }
        }

        /// <summary>
        /// Gets (or sets) the ellapsed time from the start of recording this RecordedData
        /// </summary>
         public double EllapsedSeconds
        {
            get { return this.ellapsedSeconds; }
            // Internal setter lets RecordedData.FromXml rebase times to the first item after
            // loading.
            internal set { this.ellapsedSeconds = value; }
        }

        /// <summary>
        /// Writes this item to an XmlWriter.
        /// </summary>
        /// <param name="writer">Writer to write to</param>
        /// <param name="cultureInfo">Culture used to format values</param>
        public void ToXml(XmlWriter writer, CultureInfo cultureInfo)
        {
            writer.WriteStartElement("p");
            // The PID writes its own short form inside the "p" element; RecordedDataItem.FromXml
            // hands that element back to PID.FromXml.
            this.pid.ToXmlShort(writer, cultureInfo);
            writer.WriteEndElement();

            writer.WriteStartElement("r");
            writer.WriteString(this.response);
            writer.WriteEndElement();

            writer.WriteStartElement("s");
            // Formatted with the log's culture, so the decimal separator matches what FromXml
            // parses.
            writer.WriteString(this.ellapsedSeconds.ToString(cultureInfo));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reads an item from an XmlNode.
        /// </summary>
        /// <param name="xmlNode">Node to read from</param>
        /// <param name="cultureInfo">Culture used to parse values</param>
        /// <returns>The item, or null if the node holds no PID</returns>
        public static RecordedDataItem FromXml(XmlNode xmlNode, CultureInfo cultureInfo)
        {
            PID pid = null;
            // A missing response child leaves the empty string, and a missing time child leaves 0.
            string response = string.Empty;
            double ellapsedSeconds = 0;

            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                switch (node.Name)
                {
                    case "PID":
                    case "p":
                        // Both the long and the short element names are accepted, so logs written
                        // with either naming can be read. Child elements with other names are
                        // ignored.
                        pid = PID.FromXml(node, cultureInfo);
                        break;
                    case "Response":
                    case "r":
                        response = node.InnerText;
                        break;
                    case "Seconds":
                    case "s":
                        // Parsed with the culture named in the log header; text that does not
                        // parse throws and ends the whole load.
                        ellapsedSeconds = double.Parse(node.InnerText, cultureInfo);
                        break;
                }
            }

            // A node with no PID child gives no item at all; the caller skips null results.
            if (pid == null)
            {
                return null;
            }

            return new RecordedDataItem(pid, response, ellapsedSeconds);
        }
    }

     /// <summary>
    /// Trouble code decoder
    /// </summary>
    public static class DTCDecoder
    {
        /// <summary>
        /// Path of the optional text file of custom code texts; it is read when codes are decoded
        /// while the custom dictionary is still empty.
        /// </summary>
        private static string ctrFile;
        /// <summary>
        /// Custom texts keyed by the five-character code string; entries here take precedence over
        /// the built-in resource texts.
        /// </summary>
        private static Dictionary<string, string> customCodes = new Dictionary<string, string>();

        /// <summary>
        /// The built-in code texts: the DtcDatabase.
        /// </summary>
        private static readonly DtcDescriptionProvider descriptionProvider = new DtcDescriptionProvider(null, null);

        /// <summary>
        /// Gets or sets the CustomTroubleCodeFile name to be used to look up custom codes.
        /// </summary>
        public static string CustomTroubleCodeFileName
        {
            get { return DTCDecoder.ctrFile; }
            // Changing the path after entries have been loaded has no effect, because loading only
            // happens while the dictionary is empty.
            set { DTCDecoder.ctrFile = value; }
        }

        /// <summary>
        /// Builds the code string from the two bytes, then looks up its text: first in the custom
        /// file, then in the resource set for its category, and finally falls back to the
        /// manufacturer-defined text. The status arguments are passed through unchanged.
        /// </summary>
        internal static TroubleCode GetTroubleCode(byte hi, byte lo, TroubleCodeStatus status, string tcStatusDtc)
        {
            string code = null;
            TroubleCodeType troubleCodeType = TroubleCodeType.PowerTrain;

            // decode A and B (HiByte and LowByte)
            int codeTypeNumber = (hi & (128 + 64)) >> 6;
            // The top two bits of hi choose the letter and category. For example, with hi = 0x43
            // the top bits are 01, giving "C" and Chassis. Since the value is always 0 to 3, every
            // case is covered.
            switch (codeTypeNumber)
            {
                case 0:
                    code = "P";
                    troubleCodeType = TroubleCodeType.PowerTrain;
                    break;
                case 1:
                    code = "C";
                    troubleCodeType = TroubleCodeType.Chassis;
                    break;
                case 2:
                    code = "B";
                    troubleCodeType = TroubleCodeType.Body;
                    break;
                case 3:
                    code = "U";
                    troubleCodeType = TroubleCodeType.Network;
                    break;
            }

            // Clears the two category bits so that only the lower six bits form digits; the
            // TroubleCode receives them back with the category. Continuing the example, 0x43
            // becomes 0x03, and with lo = 0x25 the code is "C0325".
            hi &= 63;

            // code must have exactly 5 characters, so pad with zeroes
            code = string.Format("{0}{1}{2}", code, DTCDecoder.GetByteString(hi), DTCDecoder.GetByteString(lo));
            string codeText = string.Empty;

            // Loads the custom file lazily. If the file is missing or yields no valid entries, the
            // dictionary stays empty and the file is checked again on every call.
            if (DTCDecoder.customCodes.Count == 0)
            { 
                LoadCustomDTCs();
            }

            // Lookup is by exact, case-sensitive key, so custom file entries must use the same
            // uppercase hex form that GetByteString produces.
            if (DTCDecoder.customCodes.ContainsKey(code))
            {
                codeText = DTCDecoder.customCodes[code];
            }

            // Custom texts can't be empty, because the loader skips empty descriptions; reaching
            // this point therefore means no custom entry exists for the code.
            if (string.IsNullOrEmpty(codeText))
            {
                switch (troubleCodeType)
                {
                    case TroubleCodeType.PowerTrain:
                        codeText = GetPowertrainTroubleCodeText(code);
                        break;

                    case TroubleCodeType.Chassis:
                        codeText = GetChassisTroubleCodeText(code);
                        break;

                    case TroubleCodeType.Body:
                        codeText = GetBodyTroubleCodeText(code);
                        break;

                    case TroubleCodeType.Network:
                        codeText = GetNetworkTroubleCodeText(code);
                        break;
                }
            }

            var troubleCode = new TroubleCode(status, TroubleCodeType.OBD2, new byte[] { (byte)(hi | (codeTypeNumber << 6)), lo });
            troubleCode.OverrideDescription(codeText, null);
            return troubleCode;
        }

        private static string GetPowertrainTroubleCodeText(string code)
        {
            // Looks up the code string in the DtcDatabase; the body, chassis and network methods
            // below do the same.
            string text = descriptionProvider.GetDtcDescription(code, DtcFormat.Format00, 0);
            if (string.IsNullOrEmpty(text))
            {
                // Keys missing from the table, and empty texts, fall back to the generic
                // manufacturer-defined text, so the method never returns an empty text.
                text = Properties.Resources.ManufacturerDefinedText;
            }
            return text;
        }

        private static string GetBodyTroubleCodeText(string code)
        {
            // Same lookup and fallback as the powertrain method, in the DtcDatabase.
            string text = descriptionProvider.GetDtcDescription(code, DtcFormat.Format00, 0);
            if (string.IsNullOrEmpty(text))
            {
                text = Properties.Resources.ManufacturerDefinedText;
            }
            return text;
        }

        private static string GetChassisTroubleCodeText(string code)
        {
            // Same lookup and fallback as the powertrain method, in the DtcDatabase.
            string text = descriptionProvider.GetDtcDescription(code, DtcFormat.Format00, 0);
            if (string.IsNullOrEmpty(text))
            {
                text = Properties.Resources.ManufacturerDefinedText;
            }
            return text;
        }

        private static string GetNetworkTroubleCodeText(string code)
        {
            // Same lookup and fallback as the powertrain method, in the DtcDatabase.
            string text = descriptionProvider.GetDtcDescription(code, DtcFormat.Format00, 0);
            if (string.IsNullOrEmpty(text))
            {
                text = Properties.Resources.ManufacturerDefinedText;
            }
            return text;
        }

        private static string GetByteString(byte hexValue)
        {
            // Uppercase hex of the byte, which the next steps turn into exactly two characters.
            // For example, 0x05 gives "5" and returns "05"; 0x00 gives "0", which trims to "" and
            // returns "00"; 0x3F stays "3F".
            string s = string.Format("{0:X}", hexValue);
            s = s.TrimStart(new char[] { '0' });
            if (s.Length == 1)
            {
                return string.Format("0{0}", s);
            }
            else if (s.Length == 0)
            {
                return "00";
            }
            return s;
        }

        private static void LoadCustomDTCs()
        {
            // Locks the dictionary while filling it so that two concurrent loads do not add to it
            // at the same time.
            lock(DTCDecoder.customCodes)
            {
                // File.Exists returns false for a null or missing path, so with no file set
                // nothing is loaded.
                if(File.Exists(DTCDecoder.ctrFile))
                {
                    using(FileStream fs = new FileStream(DTCDecoder.ctrFile, FileMode.Open, FileAccess.Read))
                    {
                        using(StreamReader sr = new StreamReader(fs))
                        {
                            string line;
                            while((!sr.EndOfStream) && ((line = sr.ReadLine()) != null))
                            {
                                // Each line is expected to be "code = text". Lines with no '=' or
                                // with more than one '=' split into a count other than two and are
                                // ignored.
                                string[] lineParts = line.Split(new char[] { '=' });
                                if (lineParts != null)
                                {
                                    if (lineParts.Length == 2)
                                    {
                                        // Both parts are trimmed, so spaces around '=' do not
                                        // become part of the key or the text.
                                        string dtc = lineParts[0].Trim();
                                        string description = lineParts[1].Trim();

                                        if ((!string.IsNullOrEmpty(dtc)) && (!string.IsNullOrEmpty(description)))
                                        {
                                            // If a code appears twice in the file, the later line
                                            // wins.
                                            if (DTCDecoder.customCodes.ContainsKey(dtc))
                                            {
                                                DTCDecoder.customCodes[dtc] = description;
                                            }
                                            else
                                            {
                                                DTCDecoder.customCodes.Add(dtc, description);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Connection status EventArgs class
    /// </summary>
    public class ConnectionStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="interfaceConnected">Is the Interface still connected</param>
        /// <param name="ecuConnected">Has the ECU acknowledged the connection</param>
        public ConnectionStatusChangedEventArgs(bool interfaceConnected, bool ecuConnected)
            : this(interfaceConnected, ecuConnected, false)
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="interfaceConnected">Is the Interface still connected</param>
        /// <param name="ecuConnected">Has the ECU acknowledged the connection</param>
        /// <param name="connecting">Did the connection status change because of a connection state</param>
        public ConnectionStatusChangedEventArgs(bool interfaceConnected, bool ecuConnected, bool connecting)
        {
            // Connecting defaults to false when the two-argument constructor is used.
            this.InterfaceConnected = interfaceConnected;
            this.ECUConnected = ecuConnected;
            this.Connecting = connecting;
        }

        /// <summary>
        /// Checks to see if the device is still connected to the Interface and ECU.
        /// </summary>
        public bool Connected
        {
            // True only when both links are up. For example, interface false and ECU true gives
            // false here, even though ConnectionStatus then reports ConnectedToECU.
            get { return (this.InterfaceConnected && this.ECUConnected); }
        }

        /// <summary>
        /// Gets whether the Interface is still connected
        /// </summary>
        public bool InterfaceConnected { get; private set; }

        /// <summary>
        /// Gets whether the ECU has acknowledged the connection. This is treated as the actual connection as a connection to the ECU does not always mean a connection to the interface.
        /// </summary>
        public bool ECUConnected { get; private set; }

        /// <summary>
        /// Gets whether or not this status change was made while in a connecting state.
        /// </summary>
        public bool Connecting { get; internal set; }

        /// <summary>
        /// Gets the current connection status
        /// </summary>
        public ConnectionStatus ConnectionStatus
        {
            get
            {
                // Checked in priority order: ECU, then interface, then connecting, then not
                // connected. For example, interface true and ECU false with Connecting true
                // reports ConnectedToInterface, not Connecting.
                if (this.ECUConnected)
                {
                    return ConnectionStatus.ConnectedToECU;
                }
                else if (this.InterfaceConnected)
                {
                    return ConnectionStatus.ConnectedToInterface;
                }
                else if (this.Connecting)
                {
                    return ConnectionStatus.Connecting;
                }
                else
                {
                    return ConnectionStatus.NotConnected;
                }
            }
        }
    }

    /// <summary>
    /// Data Transaction event args
    /// </summary>
    public class DataTransactionEventArgs : EventArgs
    {
        private string dataSent;
        private string dataReceived;
        private bool dataSentOnly;
        private bool connecting;
        private DateTime timeStamp;
        private MessageDebugLevel debugLevel;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="dataSent">Data string sent to the ECU</param>
        /// <param name="dataReceived">Data string received from the ECU</param>
        /// <param name="connecting">Is the status in the connecting phase</param>
        /// <param name="debugLevel">debug level</param>
        public DataTransactionEventArgs(string dataSent, string dataReceived, bool connecting, MessageDebugLevel debugLevel)
            : this(dataSent, dataReceived, connecting, false, debugLevel)
        {
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="dataSent">Data string sent to the ECU</param>
        /// <param name="dataReceived">Data string received from the ECU</param>
        /// <param name="connecting">Is the status in the connecting phase</param>
        /// <param name="dataSentOnly">Is an acknowledgement expected</param>
        /// <param name="debugLevel">debug level</param>
        public DataTransactionEventArgs(string dataSent, string dataReceived, bool connecting, bool dataSentOnly, MessageDebugLevel debugLevel)
        {
            // The time stamp is taken when the args object is built, not when a handler reads it.
            this.timeStamp = PreciseTime.UtcNow;
            this.dataSent = dataSent;
            this.dataReceived = dataReceived;
            this.connecting = connecting;
            // The four-argument constructor passes false here.
            this.dataSentOnly = dataSentOnly;
            this.debugLevel = debugLevel;
        }

        /// <summary>
        /// Gets the data string set to the ECU
        /// </summary>
        public string DataSent
        {
            get { return this.dataSent; }
        }

        /// <summary>
        /// Gets the data string received from the ECU
        /// </summary>
        public string DataReceived
        {
            get { return this.dataReceived; }
        }

        /// <summary>
        /// Gets whether or not this DataTransactionEventArgs has no dataReceived because the acknowledgement bit was set on this message
        /// </summary>
        public bool DataSentOnly
        {
            get { return this.dataSentOnly; }
        }

        /// <summary>
        /// Gets whether or not the ECU or interface may not be responding.
        /// </summary>
        public bool Connecting
        {
            get { return this.connecting; }
        }

        /// <summary>
        /// Gets the time stamp of this message.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return this.timeStamp; }
        }


        /// <summary>
        /// Debug level. The ConnectingDevice event will take care of filtering the debug messages down to the level appropriate for the diagnostic utility. This property holds this event args debug level.
        /// </summary>
         public MessageDebugLevel DebugLevel
        {
            get { return this.debugLevel; }
            // Settable, so the level can be changed after construction before the args are passed
            // on.
            set { this.debugLevel = value; }
        }

   }

    /// <summary>
    /// ConnectingDevice event args
    /// </summary>
    public class ConnectingEventArgs : EventArgs
    {
        private string message;
        private MessageDebugLevel debugLevel;
        private bool cancel;

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Status message</param>
        /// <param name="debugLevel">debug level</param>
        public ConnectingEventArgs(string message, MessageDebugLevel debugLevel)
        {
            this.message = message;
            this.debugLevel = debugLevel;
            // Starts false; whoever receives the event can set Cancel to true.
            this.cancel = false;
        }

        /// <summary>
        /// Gets the status message for this EventArgs object
        /// </summary>
        public string Message
        {
            get { return this.message; }
        }

        /// <summary>
        /// Debug level. The ConnectingDevice event will take care of filtering the debug messages down to the level appropriate for the diagnostic utility. This property holds this event args debug level.
        /// </summary>
         public MessageDebugLevel DebugLevel
        {
            get { return this.debugLevel; }
            set { this.debugLevel = value; }
        }

       /// <summary>
        /// Gets or sets whether or not to cancel connecting
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            // Can be set back to false, so the last value written is the one left on the object.
            set { this.cancel = value; }
        }
    }
    #endregion

    #region Global Exception Classes

    /// <summary>
    /// Exception thrown when an error response is recieved from the ECU
    /// </summary>
    [Serializable]
    public class DataErrorException : WelmeBexException
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public DataErrorException()
            : this(Properties.Resources.DataErrorOccurredText)
        { }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Message describing the exception</param>
        public DataErrorException(string message)
            : base(message)
        { }
    }

    /// <summary>
    /// Exception thrown when data has an invalid length.
    /// </summary>
    [Serializable]
    public class InvalidDataLengthException : WelmeBexException
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public InvalidDataLengthException() { }

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public InvalidDataLengthException(string message) : base(message) { }
    }

    /// <summary>
    /// Exception thrown when the hardware is not supported.
    /// </summary>
    [Serializable]
    public class UnsupportedHardwareException : WelmeBexException
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnsupportedHardwareException(string message) : base(message) { }
    }

    /// <summary>
    /// Exception thrown when a PID is not supported.
    /// </summary>
    [Serializable]
    public class UnsupportedPIDException : WelmeBexException
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="message">Exception message</param>
        public UnsupportedPIDException(string message) : base(message) { }
    }

    /// <summary>
    /// Exception thrown when connecting is canceled.
    /// </summary>
    [Serializable]
    public class ConnectingCanceledException : WelmeBexException
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public ConnectingCanceledException()
            : base(Properties.Resources.ConnectingCanceledMessage)
        { }
    }

    /// <summary>
    /// Exception thrown when a connection to and ECU is not made.
    /// </summary>
    [Serializable]
    public class NotConnectedException : WelmeBexException
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public NotConnectedException()
            : base(Properties.Resources.NotConnectedMessage)
        { }
    }
    #endregion

}

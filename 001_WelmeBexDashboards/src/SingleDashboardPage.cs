using System.Globalization;
using System.Xml;
using WelmeBex.Core.Graphics;
using WelmeBex.Core.Logging;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Core;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;
using WelmeBex.Resources.FileParsing.DOM;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Settings.Dashboards;
using Path = System.IO.Path;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// One dashboard page: its gauge list, its backing XML file and its .bkp copy, and the platform
    /// layout supplied by a derived class.
    /// </summary>
    public abstract class SingleDashboardPage : IDashboardPageLayout
    {
        const string RESOURCE_ID_RootNode   = "dashboarddescriptionfile";
        const string RESOURCE_ID_SettingsNode = "dashboardsettings";
        const string RESOURCE_ID_BackGroundColor = "backgroundcolor";
        const string RESOURCE_ID_BackgroundColorName = "backgroundcolorname";
        const string RESOURCE_ID_IsScreenOn = "isscreenon";

        /// <summary>
        /// Only the major part of the active file version is written; for example "3.2" becomes 3.
        /// </summary>
        static readonly int FileVersion = Convert.ToInt32(
                                                    VehicleReason.ActiveDashboardFileVersion.Split('.')[0]);

        /// <summary>
        /// Kept as a constant so every save rotates the existing file to .bkp before writing.
        /// </summary>
        private const bool CreateBackupWhenSaving = true;

        public readonly List<DashboardItem> DashboardItems;

        // Store the current filepath so we can check against it
        // when calls to save/load are made after opening a dashboard
        // and changing the dashboard item selection value
        private string filePath;

        // Write to the log 
        private readonly IUnitSystemProvider unitSystemProvider;
        private readonly IMessageLogService messageLogService;
        private readonly IDashboardPreferences dashboardPreferences;
        private readonly IMainThreadService mainThreadService;

        // Control loading and layout
        private bool isLoaded;
        private IEditModeListener? editModeListener;
        private IOnLongClickListener longClickListener;
        private IDashboardPageLayout dashboardLayout;
        private bool isInflated;

        // Sync
        private readonly Object DashboardItemsSyncLock;
        /// <summary>
        /// saveLock serializes delete, move and write on the dashboard and backup files. The C#
        /// lock can be re-entered by the same thread, so nested calls such as Save calling
        /// DeleteBackup do not block.
        /// </summary>
        private readonly object saveLock;
        private readonly object loadingSyncLock;

        // Push button responder
        private readonly IPushButtonGaugeResponder pushButtonGaugeResponder;

        protected SingleDashboardPage(string filePath,
                                      IUnitSystemProvider unitSystemProvider,
                                      IMessageLogService messageLogService,
                                      IDashboardPreferences dashboardPreferences,
                                      IMainThreadService mainThreadService,
                                      IPushButtonGaugeResponder pushButtonGaugeResponder)
        {
            this.unitSystemProvider    = unitSystemProvider;
            this.messageLogService     = messageLogService;
            this.dashboardPreferences  = dashboardPreferences;
            this.mainThreadService     = mainThreadService;

            DashboardItems             = new List<DashboardItem>();
            this.filePath              = filePath;
            isLoaded                   = false;
            isInflated                 = false;
            editModeListener           = null;
            DashboardItemsSyncLock     = new Object();
            saveLock                   = new object();
            loadingSyncLock            = new object();
            this.pushButtonGaugeResponder = pushButtonGaugeResponder;

            // Derived classes for each platform will implement this
            longClickListener    = null;
        }

        protected abstract IDashboardPageLayout CreateLayout(bool alwaysUsePortraitOrientation = false);
        public string FileName => Path.GetFileNameWithoutExtension(filePath);
        internal UnitSystem UnitSystem => unitSystemProvider.UnitSystem;
        public IDashboardPreferences DashboardPreferences => dashboardPreferences;
        public IPushButtonGaugeResponder PushButtonGaugeResponder => pushButtonGaugeResponder;
        public abstract IMapProvider MapProvider { get; }
        public abstract IMapProvider PlaceholderMapProvider { get; }
        public string FilePath => filePath;

        /// <summary>
        /// Raised when the frame the page is shown in changes its size.
        /// </summary>
        public event EventHandler FrameSizeChanged;

        /// <summary>
        /// The id of the stored dashboard the page shows.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Points the page at another file of its folder.
        /// </summary>
        public string Filename
        {
            set => filePath = Path.Combine(Path.GetDirectoryName(filePath) ?? string.Empty, value);
        }

        /// <summary>
        /// The page's view once it is inflated.
        /// </summary>
        public IDashboardPageLayout? Layout => dashboardLayout;

        /// <summary>
        /// Shows the page layout's file afresh.
        /// </summary>
        public void Update(string pageLayout, string filename)
        {
            Filename = pageLayout ?? filename;
            Deflate();
            BeginLoadAndInflate();
        }
        public Color BackgroundColor { get; set; } = ColorManager.Instance.GetColor(StandardColorNames.Black);
        public PID[] RequiredPIDs { get; private set; } = [];

        /// <summary>
        /// The PIDs that the page's gauges read before its last change and no longer read.
        /// </summary>
        public PID[] AllOtherUnusedPIDs { get; private set; } = [];

        /// <summary>
        /// Whether the screen is kept on while the page is shown; null when the page doesn't say.
        /// </summary>
        public bool? IsScreenOn { get; set; }

        /// <summary>
        /// True while the page's gauges are shown replicated in a combined page.
        /// </summary>
        public bool IsReplicationMode { get; internal set; }

        /// <summary>
        /// True when the page has gauges and each reads only the vehicle's bus: SAE, user-defined
        /// and manufacturer PIDs, not the adapter, the device's sensors, GPS, trips or values worked
        /// out from others.
        /// </summary>
        public bool HasOnlyCanBusGauges
        {
            get
            {
                lock (DashboardItemsSyncLock)
                {
                    return DashboardItems.Count > 0 && DashboardItems.All(item => item.PIDs.Length > 0 && item.PIDs.All(pid => pid.PIDType is PIDType.SAE
                        or PIDType.AdvancedUser or PIDType.FordEnhanced or PIDType.MazdaEnhanced or PIDType.ToyotaEnhanced or PIDType.NissanEnhanced
                        or PIDType.FcaEnhanced or PIDType.MitsubishiEnhanced or PIDType.HybridEV));
                }
            }
        }

        /// <summary>
        /// The views of the page's gauges, once inflated.
        /// </summary>
        public IGaugeView[] GaugeViews
        {
            get
            {
                lock (DashboardItemsSyncLock)
                {
                    return DashboardItems.Select(item => item.View).Where(view => view is not null).ToArray();
                }
            }
        }

        /// <summary>
        /// Loads the page and inflates its gauges, which are drawn with the dashboard preferences;
        /// done when they are.
        /// </summary>
        public Task PrepareForDrawing(IDashboardPreferences preferences)
        {
            var prepared = new TaskCompletionSource();
            BeginLoadAndInflate(_ => prepared.TrySetResult());
            return prepared.Task;
        }

        /// <summary>
        /// Loads and inflates the page ahead of its showing, unless it is already.
        /// </summary>
        public void Preload(IDashboardPreferences preferences, string adapterAddress, bool isSimulationModeEnabled) =>
            Inflate(adapterAddress, isSimulationModeEnabled);

        /// <summary>
        /// Shows the page: it is loaded and inflated unless it is already. Its gauges are the same
        /// whichever adapter is connected.
        /// </summary>
        public void Inflate(string adapterAddress, bool isSimulationModeEnabled)
        {
            if (!isInflated)
            {
                BeginLoadAndInflate();
            }
        }

        /// <summary>
        /// The item as its page's file holds it, to be pasted or cloned.
        /// </summary>
        public SerializedDashboardItem SerializeItem(DashboardItem item)
        {
            using var memoryStream = new MemoryStream();
            using (var writer = XmlWriter.Create(memoryStream, new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 }))
            {
                item.ToXml(writer, CultureInfo.InvariantCulture);
            }

            return new SerializedDashboardItem(memoryStream.ToArray(), FileName);
        }

        /// <summary>
        /// A copy of the serialized item, added to the page and saved; null when it can't be built.
        /// </summary>
        public DashboardItem AddSerializedItem(SerializedDashboardItem serializedItem)
        {
            using var reader = XmlReader.Create(new MemoryStream(serializedItem.SerializedData));
            reader.MoveToContent();
            var type = reader.Name == StringLiterals.DashboardMapItem ? DashboardItemType.MapGauge
                : Enum.Parse<DashboardItemType>(reader.GetAttribute(StringLiterals.TypeAttribute));
            DashboardItem item = DashboardItem.FromXml(reader, type, this, CultureInfo.InvariantCulture);
            if (item is not null)
            {
                AddDashboardItem(PlatformContext.Instance, item);
                Save();
            }

            return item;
        }

        #region Add, Delete, Sort Dashboard Items
        /// <summary>
        /// Replace the dashboard item with another
        /// </summary>
        /// <param name="context">Context for loading</param>
        /// <param name="oldItem">Old item to replace</param>
        /// <param name="newItem">Replacement item</param>
        public void ReplaceDashboardItem(PlatformContext context, DashboardItem oldItem, DashboardItem newItem)
        {
            // Replaces a dashboard item in (hopefully) exactly the same spot as it was before
            AddDashboardItem(context, newItem);

            // Remove everything over and set location
            // Hide and remove
            RemoveViewFromLayout(oldItem.View);

            // Remove the item from the gauge list
            lock (DashboardItemsSyncLock)
            {
                DashboardItems.Remove(oldItem);
            }

            // Force a PID check
            ReloadEnhancedAndPlaceholderPIDs();
        }

        /// <summary>
        /// Takes an item off the dashboard.
        /// </summary>
        public void RemoveDashboardItem(DashboardItem item)
        {
            lock (DashboardItemsSyncLock)
            {
                RemoveViewFromLayout(item.View);
                DashboardItems.Remove(item);
                ReloadEnhancedAndPlaceholderPIDs();
            }
        }
        #endregion

        /// <summary>
        /// The listener told when a gauge of the page is held down.
        /// </summary>
        public void SetOnLongClickListener(IOnLongClickListener listener) => longClickListener = listener;

        #region IDashboardPageLayout: the page stands for its layout
        SingleDashboardPage IDashboardPageLayout.Dashboard => this;
        public string EmptyText { get; set; } = string.Empty;
        void IDashboardLayout.AddView(IGaugeView gauge) => dashboardLayout?.AddView(gauge);
        void IDashboardLayout.RemoveView(IGaugeView gauge) => dashboardLayout?.RemoveView(gauge);
        void IDashboardLayout.Clear() => dashboardLayout?.Clear();
        void IDashboardLayout.BringViewToFront(IGaugeView view) => dashboardLayout?.BringViewToFront(view);
        void IDashboardLayout.SendViewToBack(IGaugeView view) => dashboardLayout?.SendViewToBack(view);
        void IDashboardLayout.NotifyChildInEditModeChanged(bool isInEditMode) => dashboardLayout?.NotifyChildInEditModeChanged(isInEditMode);
        void IDashboardLayout.SetHudMode(bool hudModeEnabled) => dashboardLayout?.SetHudMode(hudModeEnabled);
        void IDashboardPageLayout.ShowLoadingErrorMessage() => dashboardLayout?.ShowLoadingErrorMessage();
        void IDashboardPageLayout.ShowBackupLoadedMessage() => dashboardLayout?.ShowBackupLoadedMessage();
        #endregion

        /// <summary>
        /// Add a new item to the dashboard
        /// </summary>
        /// <param name="context">Context for user display</param>
        /// <param name="item">New item to add</param>
        public void AddDashboardItem(PlatformContext context, DashboardItem item)
        {
            lock (DashboardItemsSyncLock)
            {
                DashboardItems.Add(item);
                // The PIDs are recomputed while the lock is held, so RequiredPIDs already includes
                // the new item's parameters when this returns.
                ReloadEnhancedAndPlaceholderPIDs();

                // Before inflation only the list is updated; views are created later by
                // FinalizeInflateAfterLoading.
                if (isInflated)
                {
                    item.Inflate(context, DashboardPreferences, messageLogService);
                    PlaceView(item);
                    InflateAndAddViewToLayout(context, item);

                    // Do immediately, otherwise OEMDashboardGauge may not show when user selects it, and
                    // it won't draw until after they add at least one more item to the dashboard
                    item.Refresh();
                }
            }
        }

        public void BringToFront(DashboardItem item)
        {
            // Lock here because Xamarin bug could break code (Sorting too fast and is fixed by recompiling)
            lock (DashboardItemsSyncLock)
            {
                // Remove and re-insert at the end
                DashboardItems.Remove(item);
                // List order is the drawing and save order: the last item is frontmost, and this
                // order is written back to the file.
                DashboardItems.Add(item);

                LayoutBringViewToFront(item.View);
            }
        }

        public void SendToBack(DashboardItem item)
        {
            lock (DashboardItemsSyncLock)
            {
                // Remove and re-insert at the front
                DashboardItems.Remove(item);
                // Index 0 is the backmost item and the first one written to XML.
                DashboardItems.Insert(0, item);

                LayoutSendViewToBack(item.View);
            }
        }

        /// <summary>
        /// No longer the top fragment
        /// </summary>
        public void SetNotActive()
        {
            // Cut down on CPU load by suspending gauge animations
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem item in DashboardItems)
                {
                    // Bug fix OP-169: Prevent Dashboard Console exception after using Logging Test Profile feature 
                    // Attempting to reset a value on a gauge that no longer exists
                    item.View.SetNotActive();
                }
            }
        }

        /// <summary>
        /// Reset current values on all gauges 
        /// </summary>
        public void ResetAllCurrentValues()
        {
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem item in DashboardItems)
                {
                    // Bug fix OP-169: Prevent Dashboard Console exception after using Logging Test Profile feature 
                    // Attempting to reset a value on a gauge that no longer exists
                    item.View.ResetAllCurrentValues();
                }
            }
        }

        /// <summary>
        /// Clear min max values on all gauges
        /// </summary>
        public void ResetAllDashboardMinMaxGaugeIndicators()
        {
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem item in DashboardItems)
                {
                    item.View.ClearMinMaxIndicator();
                }
            }
        }

        public void DisableEditMode()
        {
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem item in DashboardItems)
                {
                    // Bug fix OP-169: Prevent Dashboard Console exception after using Logging Test Profile feature 
                    // Attempting to reset a value on a gauge that no longer exists
                    item.View.DisableEditMode();
                }
            }
        }

        /// <summary>
        /// Rebuilds RequiredPIDs as the distinct union of each item's PID, plus either its
        /// enhanced-monitor PIDs or its user-chosen enhanced PIDs, depending on
        /// UseEnhancedDataRequest.
        /// </summary>
        public void ReloadEnhancedAndPlaceholderPIDs()
        {
            // Nullable Referance W/Warnings - Collection should never be null
            List<PID> pids = new();

            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem item in DashboardItems)
                {
                    // Add the basic view
                    pids.AddRange(item.PIDs);

                    // Don't auto query for PIDs on the Dashboard if the Dashboard has
                    // been set to log enhanced Data, this will be handled by the new enhanced
                    // data logging functionality which allows the user to select the enhanced
                    // specific Parameter(s)
                    if (item.ViewSettings.UseEnhancedDataRequest == false)
                    {
                        // Add any enhanced information as well
                        // Null Exception condition handled in if expression
                        EnhancedPIDInformation enhancedPID = item?.EnhancedPIDMonitor;
                        if (enhancedPID is not null)
                        {
                            pids.AddRange(enhancedPID.RequiredPIDs);
                        }
                    }
                    else
                    {
                        var enhacnedPIDsToLog = item?.ViewSettings.EnhancedPIDs;
                        if (enhacnedPIDsToLog is not null)
                        {
                            pids.AddRange(enhacnedPIDsToLog);
                        }
                    }
                }
            }

            // Distinct removes PIDs shared by several gauges, so each one is requested only once.
            AllOtherUnusedPIDs = RequiredPIDs.Except(pids).ToArray();
            RequiredPIDs = pids.Distinct().ToArray();
        }

        #region Save / Load
        public void Delete()
        {
            lock (saveLock)
            {
                // The main file and its backup are both removed; a missing file is skipped.
                foreach (string path in new[] { filePath, $"{filePath}.bkp" })
                {
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
        }

        /// <summary>
        /// Save dashboard
        /// </summary>
        public void Save()
        {
            // When we get a call to save but it is the same file path
            // don't allow it to be called twice because of thread timing issues
            if(filePath.Equals(VehicleReason.ActiveDashboardFileName))
            {
                return;
            }
            Save(filePath);
        }

        /// <summary>
        /// Save to a specific path
        /// IMPORTANT NOTE: We cannot safely add string literals, or formatting functionality, to thread which requires permission to read or write data.
        /// Fix for OP-128, use lock to prevent simultaneous files.move(), file.delete, file.save().
        /// </summary>
        /// <param name="dashboardFilePath">Path to new dashboard</param>
        private void Save(string dashboardFilePath)
        {
            // We are using a lock here to isolate IFileAccess commands. This was implemented to resolve a bug that caused us not to have a dashboard, when saving a modified dashboard.
            // The issue is we may have multiple threads trying to call File.Delete, File.Move, File.WriteAllText, at the same time, on the same directory.
            // Unfortunately, they are not thread safe. They should be wrapped in try catch blocks, but they are not, by design. 
            lock (saveLock)
            {
                // The XML is first built completely in memory, so a failure during serialization
                // leaves the files on disk untouched.
                using var memoryStream = new MemoryStream();

                // Get writing settings
                var cultureInfo = CultureInfo.InvariantCulture;
                XmlWriterSettings settings = new()
                {
                    Encoding = System.Text.Encoding.UTF8,
                    ConformanceLevel = ConformanceLevel.Document,
                    Indent = true,
                };

                // Write to XML
                using var writer = XmlWriter.Create(memoryStream, settings);
                toXml(writer, cultureInfo);
                writer.Flush();

                // Delete the backup file so we can create a new one
                if (CreateBackupWhenSaving)
                {
                    // Order matters: remove the old .bkp, move the current file to .bkp, then
                    // write. File.Move throws if the target already exists.
                    DeleteBackup(dashboardFilePath);

                    if (File.Exists(dashboardFilePath))
                    {
                        File.Move(dashboardFilePath, $"{dashboardFilePath}.bkp");
                    }
                }

                // Save the current dashboard
                File.WriteAllBytes(dashboardFilePath, memoryStream.ToArray());
            }
        }

        private void DeleteBackup(string backupFilePath)
        {
            lock (saveLock)
            {
                var backupPath = $"{backupFilePath}.bkp";
                if (File.Exists(backupPath))
                {
                    File.Delete(backupPath);
                }
            }
        }

        private void Load()
        {
            Load(filePath);
        }

        /// <summary>
        /// Load dashboard and create layout according to platform
        /// Fix for OP-128, use lock to prevent simultaneous files.move(), file.delete, file.save().
        /// </summary>
        /// <param name="dashboardFilePath">Filepath to load</param>
        private void Load(string dashboardFilePath)
        {
            // If the main file fails to load, the .bkp is loaded instead and saved back over the
            // main path.
            try
            {
                // Load file inside of a lock
                // Fix for OP-128, use lock to prevent simultaneous files.move(), file.delete, file.save().
                lock (saveLock)
                {
                    LoadCore(dashboardFilePath);
                }
            }
            catch (Exception loadException)
            {
                messageLogService.WriteMessage($"Error loading dashboard {dashboardFilePath} with this error: {loadException}");

                // Possible error with file save. Load the backup
                try
                {
                    // Use .Bkp extension if the file didn't load
                    string dashboardBackupFileName = $"{dashboardFilePath}.bkp";

                    messageLogService.WriteMessage($"Loading backup: {dashboardBackupFileName}");

                    // This backup load runs outside saveLock, unlike the first attempt.
                    LoadCore(dashboardBackupFileName);

                    messageLogService.WriteMessage(
                        $"{dashboardBackupFileName} Loaded. Replacing {dashboardFilePath}");

                    // The ! has no effect at runtime; if dashboardLayout is null here, this
                    // throws, and the exception is caught and logged below.
                    dashboardLayout.ShowBackupLoadedMessage();

                    // Save it over the file that didn't load
                    Save();
                }
                catch (Exception backupLoadException)
                {
                    messageLogService.WriteMessage(
                        $"Error loading backup dashboard {backupLoadException}");
                }
            }
        }

        /// <summary>
        /// Wrap LoadCore so we can use lock to prevent simultaeouns files save, delete, load
        /// </summary>
        /// <param name="dashboardFilePath">filepath to load</param>
        private void LoadCore(string dashboardFilePath)
        {
            // Remove anything that may be loaded
            dashboardLayout?.Clear();
            // Items are cleared before the existence check, so a missing file leaves an empty page
            // with no error.
            lock (DashboardItemsSyncLock)
            {
                DashboardItems.Clear();
            }


            // Reset the background to black, unless we end up using another color
            if(!dashboardPreferences.ShowDashboardInBlackAndWhite)
            {
                // In black-and-white mode the current background is kept unless the file sets one.
                BackgroundColor = ColorManager.Instance.GetColor(StandardColorNames.Black);
            }

            IsScreenOn = null;
            

            // Make sure we have the latest unit system
            var unitSystem = UnitSystem;

            // See if it is one we can handle from the file
            if (!File.Exists(dashboardFilePath))
            {
                // File does not exist
                return;
            }

            XmlReaderSettings settings = new()
            {
                IgnoreComments = true,
                IgnoreWhitespace = true,
                IgnoreProcessingInstructions = true
            };

            using var reader  = XmlReader.Create(dashboardFilePath, settings);

            // Load the contents
            var cultureInfo = CultureInfo.InvariantCulture;

            try
            {
                // reader.Name matches both start and end tags. Item subtrees are consumed by
                // ReadSubtree, which leaves the reader positioned on the item's end tag.
                while (reader.Read())
                {
                    switch (reader.Name)
                    {
                        case RESOURCE_ID_SettingsNode:
                        {
                            var backgroundColorName = reader.GetAttribute(RESOURCE_ID_BackgroundColorName);
                            IsScreenOn = bool.TryParse(reader.GetAttribute(RESOURCE_ID_IsScreenOn), out var isScreenOn) ? isScreenOn : null;

                            // Files without a colour name attribute fall back to reading the older
                            // colour-value attribute.
                            if ( backgroundColorName == null)
                            {
                                // Fallback to old convention
                                var bgColor = XMLHelper.ReadColor(reader, cultureInfo, RESOURCE_ID_BackGroundColor);
                                // Load the background color in
                                BackgroundColor = bgColor;
                            }
                            else
                            {
                                var bgColor = ColorManager.Instance.GetColor(backgroundColorName);
                                BackgroundColor = bgColor;
                            }

                            break;
                        }

                        case StringLiterals.DashboardItem:
                        {
                            // We have new content to create, so find the type of item
                            DashboardItemType type = Enum.TryParse(reader.GetAttribute(StringLiterals.TypeAttribute), out DashboardItemType parsedType) ? parsedType : DashboardItemType.Unknown;

                            // Current model is a tempoary box that holds the gauge
                            DashboardItem? newView = null;
                            switch (type)
                            {
                                case DashboardItemType.ArcGauge:
                                {
                                    newView = new ArcGaugeDashboardItem();
                                    break;
                                }

                                case DashboardItemType.Clock:
                                {
                                    newView = new ClockGaugeDashboardItem();
                                    break;
                                }

                                case DashboardItemType.CompassGauge:
                                {
                                    newView = new CompassGaugeDashboardItem();
                                    break;
                                }

                                // This version's other gauges
                                case DashboardItemType.DigitalGauge or DashboardItemType.RadialGauge or DashboardItemType.GraphGauge or DashboardItemType.PushButton:
                                {
                                    newView = type switch
                                    {
                                        DashboardItemType.DigitalGauge => new DigitalGaugeDashboardItem(),
                                        DashboardItemType.RadialGauge => new RadialGaugeDashboardItem(),
                                        DashboardItemType.GraphGauge => new GraphGaugeDashboardItem(),
                                        _ => new PushButtonDashboardItem(),
                                    };
                                    break;
                                }

                                // DO NOT REMOVE - Three Strikes Your Out logic is invoking a case that is not implemented,
                                // In their logic they instantiate a secondary instances of Dashboard items,
                                // however they have not implemented their instantiate code
                                // This causes a crash when using 3 strikes, for example when you delete a UI item
                                default: reader.ReadSubtree().Close(); continue;
                            }

                            // Load data into it
                            newView = newView.FromXml(reader.ReadSubtree(), unitSystem, cultureInfo, messageLogService, this);
                            // An item whose PID is not known is left out
                            if (newView is null)
                            {
                                continue;
                            }

                            lock (DashboardItemsSyncLock)
                            {
                                DashboardItems.Add(newView);
                            }

                            break;
                        }

                        case StringLiterals.DashboardMapItem:
                        {
                            // Add a map, map does not call load so load the contents from file
                            DashboardItem newView = new MapGaugeDashboardItem();
                            newView = newView.FromXml(reader.ReadSubtree(), unitSystem, cultureInfo, messageLogService, this);
                            if (newView is not null)
                            {
                                lock (DashboardItemsSyncLock)
                                {
                                    DashboardItems.Add(newView);
                                }
                            }

                            break;
                        }
                    }
                }

                isLoaded = true;
                ReloadEnhancedAndPlaceholderPIDs();
            }
            finally
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Write out parameter blocks
        /// </summary>
        /// <param name="writer">XML document to write to</param>
        /// <param name="cultureInfo">Culture to write with</param>
        private void toXml(XmlWriter writer, System.Globalization.CultureInfo cultureInfo)
        {
            // Write out a root node
            writer.WriteStartDocument();
            // The element names written here must match the names LoadCore switches on, or saved
            // files will not reload.
            writer.WriteStartElement(RESOURCE_ID_RootNode);

            // Write out the dashboard version
            writer.WriteAttributeString(StringLiterals.FileVersionAttribute, FileVersion.ToString(cultureInfo));

            // Write dashboard settings
            writer.WriteStartElement(RESOURCE_ID_SettingsNode);
            // Only the colour name is written, so the older colour-value form is read on load but
            // never written.
            writer.WriteAttributeString(RESOURCE_ID_BackgroundColorName, BackgroundColor.ColorName);
            if (IsScreenOn is { } isScreenOn)
            {
                writer.WriteAttributeString(RESOURCE_ID_IsScreenOn, isScreenOn ? "true" : "false");
            }
            writer.WriteEndElement();

            // Write out each child in order
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem child in DashboardItems)
                {
                    child.ToXml(writer, cultureInfo);
                }
            }

            // Close everything out
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }
        #endregion

        public void BeginSave()
        {
            // Fire-and-forget: exceptions from this save are not observed by any caller.
            Task.Run(() => Save());
        }

        /// <summary>
        /// Set the response bundle for the data coming in so the dashboard shows
        /// the right information
        /// </summary>
        /// <param name="pidResponse">Response that was just parsed</param>
        public void SetPIDResponse(PIDResponse pidResponse)
        {
            // Make sure we don't delete one in the middle of accessing it
            lock (DashboardItemsSyncLock)
            {
                // Pass in the same value to each
                var format = UnitSystem;
                foreach (DashboardItem item in DashboardItems)
                {
                    item.SetPIDResponse(pidResponse, unitSystem: format);
                }
            }
        }

        /// <summary>
        /// Remove the dashboard from the device if it is inflated
        /// </summary>
        public void Deflate()
        {
            // Sets the layout to null, so later layout calls through ?. do nothing until a new
            // layout is assigned.
            if (isInflated)
            {
                // Linear layout handles all the cleanup
                dashboardLayout?.Clear();
                dashboardLayout?.Deflate();

                // Remove the listeners
                editModeListener = null;
                dashboardLayout = null;
                isInflated = false;
            }
        }

        /// <summary>
        /// Invalidate / redraw all layout parameters
        /// </summary>
        public void InvalidateLayout()
        {
            dashboardLayout?.InvalidateLayout();

            // Just invalidate one pass through here
            lock (DashboardItemsSyncLock)
            {
                foreach (DashboardItem di in DashboardItems)
                {
                    di.View.InvalidateLayout();
                }
            }
        }

        /// <summary>
        /// A drawn gauge moves and resizes its item's location.
        /// </summary>
        private static void PlaceView(DashboardItem item)
        {
            if (item.View is GaugeView gaugeView)
            {
                gaugeView.Location = item.Location;
            }
            else if (item.View is GaugeLayoutContainerView containerView)
            {
                containerView.Location = item.Location;
            }
        }

        /// <summary>
        /// Take the next gauge and add it to the screen for display
        /// </summary>
        /// <param name="item">Dashboard gauge wrapper</param>
        private void InflateAndAddViewToLayout(PlatformContext context, DashboardItem item)
        {
            // Don't add when inflating for the editor
            if(editModeListener != null)
            {
                // Note: Throwing an exception here causes a crash during a test , after we have already logged the exception and stack trace
                // This is related to a profile test item that has not been implemented yet, PPP Zero to Sixty and Quarter Mile
                return;
            }

            // When an edit-mode listener is present, the view is not added to the layout.
            if (longClickListener is not null)
                item.View.SetOnLongClickListener(longClickListener);
            dashboardLayout?.AddView(item.View);
        }

        /// <summary>
        /// Bring a gauge item in the screen to the foreground on the screen
        /// </summary>
        /// <param name="view">Gauge view object to bring to the foreground</param>
        private void LayoutBringViewToFront(IGaugeView view)
        {
            lock (DashboardItemsSyncLock)
            {
                dashboardLayout?.BringViewToFront(view);
            }
        }

        /// <summary>
        /// Send a gauge item in the screen back in the layout
        /// </summary>
        /// <param name="view">Gauge view object to assign values to</param>
        private void LayoutSendViewToBack(IGaugeView view)
        {
            lock (DashboardItemsSyncLock)
            {
                dashboardLayout?.SendViewToBack(view);
            }
        }

        /// <summary>
        /// Remove a gauge item in the screen to hide it
        /// </summary>
        /// <param name="view">Gauge view object to remove from the layout</param>
        private void RemoveViewFromLayout(IGaugeView view)
        {
            dashboardLayout?.RemoveView(view);
        }

        #region Load Task (with and without callback)
        /// <summary>
        /// Callback after loading of data and inflation is complete
        /// </summary>
        /// <param name="onLoadCompleted">Action to call when done loading</param>
        public void BeginLoadAndInflate(Action<SingleDashboardPage>? onLoadCompleted = null)
        {
            // Load and inflate run on a thread-pool thread; the callback runs there too, not on
            // the UI thread.
            Task.Run(() =>
            {
                // While we are editing the dashboard we don't need to load vehicle data into the page.
                if (editModeListener is null)
                {
                    // The load happens before VIN check so we can display it when invalid VIN
                    // if we don't have this loaded, this page will never load into memory until restart of application
                    Load();
                    FinalizeInflateAfterLoading();
                }

                onLoadCompleted?.Invoke(this);
            });
        }

        /// <summary>
        /// Optional setter for notifying the layout when an error loading data occurs
        /// </summary>
        private void SetErrorLoadingText()
        {
            dashboardLayout?.ShowLoadingErrorMessage();
        }
        #endregion

        /// <summary>
        /// Inflate the gauges and the layout without loading any data Backup file
        /// this is required for the VIN states and for the editor
        /// </summary>
        public void InflateWithoutLoad()
        {
            FinalizeInflateAfterLoading();
        }

        /// <summary>
        /// Each item is inflated; its view is added to the layout only if isLoaded is set.
        /// Otherwise the layout is deflated and set to null on the first item, and the remaining
        /// layout calls do nothing.
        /// </summary>
        private void FinalizeInflateAfterLoading()
        {
            // Inflate will make sure this doesn't run twice
            lock (DashboardItemsSyncLock)
            {
                var context = PlatformContext.Instance;
                dashboardLayout ??= CreateLayout();
                // Do on main thread and wait for each to complete
                foreach (DashboardItem di in DashboardItems)
                {
                    // Inflate all the parts here as well in case our views are not rendering for some reason
                    di.Inflate(context, DashboardPreferences, messageLogService);
                    PlaceView(di);

                    // Take care of our errors
                    if (!isLoaded)
                    {
                        dashboardLayout?.Deflate();
                        dashboardLayout = null;
                    }
                    else
                    {
                        InflateAndAddViewToLayout(context, di);
                    }
                }

                // One layout invalidation per item, only for a page that is loaded but not yet
                // inflated.
                if (isLoaded && !isInflated)
                {
                    // Just invalidate one pass through all the dashboard items
                    foreach (DashboardItem di in DashboardItems)
                    {
                        di.View.InvalidateLayout();
                    }
                }

                isInflated = true;
            }
        }

        private void View_EditModeChanged(object sender, EventArgs e)
        {
            // Show the layout as being edited with the listener
            // Visual layout on the edit mode
            // Assumes this is the App.MainPage when this is called
            // Assumes an edit-mode listener is set whenever this handler is attached; if it is
            // null, this throws.
            editModeListener!.EditModeChanged(((IGaugeView)sender).IsEditModeEnabled);
        }
    }

    // WARNING - DO NOT CHANGE THE XML element and attribute NAMES BELOW UNTIL
    //           UPGRADE PROCESSING OF DASHBOARDS, LOGGING PROFILES AND VRD ARE COMPLETED.
}

/*
 * Supplies the program's fixed English interface texts as static read-only properties, and a
 * lookup that finds any of them by property name through reflection. Each text getter returns a
 * string literal. None of them reads the lazily created ResourceManager or the Culture value, so
 * changing either leaves every text as written. Many texts are composite-format templates: those
 * written with doubled braces such as {{0}} come out of one string.Format pass holding a literal
 * {0}, while the few with single braces take arguments directly. Some texts carry HTML markup such
 * as <br/>, <ul>, <img> or <h1>, and several names return identical text as separate literals, so
 * editing one leaves its twin unchanged.
 */
namespace WelmeBex.Resources.General
{

    public class Strings
    {
        /// <summary>
        /// Cache behind the ResourceManager property. It is null until that getter first runs, and
        /// afterwards holds the instance that was stored last.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Backing value returned by Culture. The class has no setter for it, and none of the text
        /// properties reads it.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// Created lazily on first read, from the embedded "WelmeBex.Resources.General.Strings"
        /// resources of this assembly. The check and the assignment are not locked, so two threads
        /// reading it first at the same time may each build an instance; whichever was stored last
        /// is returned afterwards.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The static object.Equals returns true when both arguments are null, so this is a
                // plain null test on the cached field that an overloaded equality operator cannot
                // change.
                if ((object.Equals(resourceMan, null)))
                {
                    // The constructor only records the base name and the assembly that holds the
                    // embedded resources. Resource sets are looked up when a value is first
                    // requested from the manager, so a base name that matches no embedded resource
                    // shows up then, as an exception from that lookup, not here.
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("WelmeBex.Resources.General.Strings", typeof(Strings).Assembly);
                    // The field is assigned only after construction has finished. If the
                    // constructor threw, the field would stay null and the next read would try
                    // again.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Read-only view of resourceCulture. The text properties return literals without
        /// consulting it, so its value has no effect on what they return.
        /// </summary>
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
        }

        /// <summary>
        /// Expression-bodied, like the next two, yet it behaves exactly like the block-bodied
        /// getters: every call returns the same literal. Its capital A differs from
        /// NotAvailableText, which reads "Not available", so the two are not interchangeable
        /// wherever case matters, such as in an ordinal string comparison.
        /// </summary>
        public static string TestStatusEnumNotAvailable => "Not Available";

        /// <summary>
        /// Same text as IncompleteText. The two are separate literals, so editing one does not
        /// change the other.
        /// </summary>
        public static string TestStatusEnumIncomplete => "Incomplete";

        /// <summary>
        /// Same text as CompleteText. They are separate literals, so a wording change must be made
        /// in both places to keep them equal.
        /// </summary>
        public static string TestStatusEnumComplete => "Complete";

        public static string AboutText
        {
            get
            {
                return "About";
            }
        }

        /// <summary>
        /// Template with two doubled-brace items. string.Format(s, x, y) ignores x and y and yields
        /// "&lt;accelerate to {0} {1} to begin&gt;". A second pass, for example with 60 and "mph",
        /// gives "&lt;accelerate to 60 mph to begin&gt;". The angle brackets are part of the
        /// visible text, not markup.
        /// </summary>
        public static string AccelerateToBeginText
        {
            get
            {
                return "<accelerate to {{0}} {{1}} to begin>";
            }
        }

        public static string AccelerationAverageText
        {
            get
            {
                return "Acceleration/Average";
            }
        }

        public static string AccelerationText
        {
            get
            {
                return "Acceleration";
            }
        }

        public static string AcceptText
        {
            get
            {
                return "Accept";
            }
        }

        public static string AcknowledgementsText
        {
            get
            {
                return "Acknowledgements";
            }
        }

        public static string ACopyOfThisDashboardWillBeAddedForActiveVehicleText
        {
            get
            {
                // Same text as CreateACopyOfThisDashboardText, and close to
                // ThisDashboardWillBeLinkedWithActiveVehicleText, which differs only in its
                // opening words. Each is its own literal.
                return "A copy of this dashboard will be linked with the currently selected supported vehicle";
            }
        }

        public static string ActionText
        {
            get
            {
                return "Action";
            }
        }

        public static string ActiveSettingCaption
        {
            get
            {
                return "Active";
            }
        }

        public static string AdapterDoesNotSupportMSCANText
        {
            get
            {
                // The surrounding angle brackets are literal characters, as in the other bracketed
                // status texts such as CommandTimedOutText and NoDataReceivedText. Shown through
                // an HTML renderer, such a text could be read as a tag rather than as text.
                return "<adapter does not support MSCAN>";
            }
        }

        public static string AdapterErrorCountText
        {
            get
            {
                return "Adapter Errors";
            }
        }

        public static string AdapterText
        {
            get
            {
                return "Adapter";
            }
        }

        public static string AdaptiveTimingCaption
        {
            get
            {
                return "Adaptive Timing";
            }
        }

        public static string AddEmptyDashboardText
        {
            get
            {
                return "Empty Dashboard";
            }
        }

        public static string AdditionalInformationText
        {
            get
            {
                return "Additional Information";
            }
        }

        /// <summary>
        /// One of the few single-brace templates. string.Format(s, 3, 10) gives "3 of 10" in one
        /// pass. A call with fewer than two arguments throws FormatException, because item {1} has
        /// no value.
        /// </summary>
        public static string AddOn_Download_StatusFormatString
        {
            get
            {
                return "{0} of {1}";
            }
        }

        public static string AddOnsNeedDownloadedMessageText
        {
            get
            {
                return "Add-Ons need downloaded";
            }
        }

        public static string AddScreenCaption
        {
            get
            {
                return "Add Screen";
            }
        }

        public static string AddText
        {
            get
            {
                return "Add";
            }
        }

        public static string AddVehicleCaption
        {
            get
            {
                return "Add Vehicle";
            }
        }

        public static string AddWarningCaption
        {
            get
            {
                return "Add Warning";
            }
        }

        public static string AdvancedSettingsWarningText
        {
            get
            {
                // Carries HTML: a <br/> ends the heading and a <blockquote> wraps the warning
                // sentence. Shown as plain text, the tags would appear literally, so it belongs in
                // a view that renders HTML.
                return "Advanced Settings<br/><blockquote>These settings are generally safer to use than Non-OBD2 Protocol test commands, but may, if used improperly, cause permanent damage to your ELM327. Please read and understand the help before enabling.</blockquote>";
            }
        }

        public static string AdvancedText
        {
            get
            {
                return "Advanced";
            }
        }

        public static string AFActualText
        {
            get
            {
                return "A/F Actual";
            }
        }

        public static string AFCommandedText
        {
            get
            {
                return "A/F Commanded";
            }
        }

        public static string AllModelYearsAddOnsAlreadyPurchasedText
        {
            get
            {
                // Two doubled-brace items. One string.Format pass yields text ending in "for {0}
                // {1}", which needs a second pass with the two values, for example "for A B".
                return "You have already purchased all model years for {{0}} {{1}}";
            }
        }

        public static string AllowText
        {
            get
            {
                return "Allow";
            }
        }

        public static string AllText
        {
            get
            {
                return "All";
            }
        }

        public static string AlreadyPurchasedAllAddOnThisAddOnNotRequiredText
        {
            get
            {
                // Verbatim literal: each doubled quote becomes a single quote character, so the
                // returned text puts quotes around the add-on name and around {{0}}. After one
                // string.Format pass that item reads {0} inside the quotes, ready for a second
                // pass.
                return @"You have already purchased all of the ""Enhanced OEM Diagnostics"" add-ons for your vehicle. No ""{{0}}"" add-on purchases are required.";
            }
        }

        public static string AltitudeText
        {
            get
            {
                return "Altitude";
            }
        }

        public static string AppearanceText
        {
            get
            {
                return "Appearance";
            }
        }

        public static string ApplicationRestartRequireMessage
        {
            get
            {
                return "Upon pressing OK the application will restart";
            }
        }

        public static string ApplicationText
        {
            get
            {
                return "Application";
            }
        }

        public static string ApplyChangesCaption
        {
            get
            {
                return "Apply Changes";
            }
        }

        public static string ApplyingChangesEllipsisText
        {
            get
            {
                return "Applying changes...";
            }
        }

        public static string AttemptReadingUnsupportedPidsText
        {
            get
            {
                return "Attempt reading un-scanned PIDs";
            }
        }

        public static string AutomaticallyCheckForUpdatesText
        {
            get
            {
                return "Should this application automatically check for updates?";
            }
        }

        public static string AutomaticallyConnectToFirstSupportedBluetoothLEAdapterText
        {
            get
            {
                return "Automatically connect to first supported Bluetooth LE adapter";
            }
        }

        public static string AutoMinMaxText
        {
            get
            {
                // Same text as EcuResponseTimeoutAuto. They are separate literals, so one can be
                // reworded without touching the other.
                return "Auto";
            }
        }

        public static string AutoStoreDiagnosticReportsCaption
        {
            get
            {
                return "Automatically Store Reports";
            }
        }

        public static string AvailableText
        {
            get
            {
                return "Available";
            }
        }

        public static string AxisNumbersFontSizeCaption
        {
            get
            {
                return "Axis Numbers Font Size";
            }
        }

        public static string AxisTitleFontSizeCaption
        {
            get
            {
                return "Axis Title Font Size";
            }
        }

        public static string BankText
        {
            get
            {
                return "Bank";
            }
        }

        public static string BearingText
        {
            get
            {
                return "Bearing";
            }
        }

        public static string BluetoothDeviceText
        {
            get
            {
                return "Bluetooth Device";
            }
        }

        public static string BluetoothLEText
        {
            get
            {
                // Short label. Interface_BluetoothLE returns the long form "Bluetooth LE" for the
                // same kind of connection.
                return "BLE";
            }
        }

        public static string BluetoothPermissionRequiredCaption
        {
            get
            {
                return "Permission Required";
            }
        }

        public static string BluetoothPermissionRequiredToPairAndConnectBluetoothDevicesText
        {
            get
            {
                return "Bluetooth permission is required to pair or connect to Bluetooth devices.";
            }
        }

        public static string BluetoothText
        {
            get
            {
                return "Bluetooth";
            }
        }

        public static string BoostText
        {
            get
            {
                return "Boost";
            }
        }

        public static string BrakeSpecificFuelConsumptionExplanationText
        {
            get
            {
                // Despite the Text suffix, this returns a web address, not a label.
                // BrakeSpecificFuelConsumptionText below holds the visible caption. The address
                // has no braces, so a string.Format pass would return it unchanged.
                return "https://www.vehiclehelp.example/what-is-brake-specific-fuel-consumption/";
            }
        }

        public static string BrakeSpecificFuelConsumptionText
        {
            get
            {
                return "Brake Specific Fuel Consumption";
            }
        }

        public static string BuyText
        {
            get
            {
                return "Buy";
            }
        }

        public static string CalculatedPidsText
        {
            get
            {
                return "Calculated/Additional PIDs";
            }
        }

        public static string CalibrateDeviceSensorsText
        {
            get
            {
                return "Calibrate Sensors";
            }
        }

        public static string CalibrationIDText
        {
            get
            {
                return "Calibration ID";
            }
        }

        public static string CalibrationVerificationNumberText
        {
            get
            {
                return "Calibration Verification Number";
            }
        }

        public static string CancelingText
        {
            get
            {
                return "Canceling...";
            }
        }

        public static string CancelSetupQuestionCaption
        {
            get
            {
                return "Cancel Setup?";
            }
        }

        public static string CancelText
        {
            get
            {
                return "Cancel";
            }
        }

        public static string CannotChangeConnectionTypeWhileConnectedErrorMessage
        {
            get
            {
                return "You must first disconnect to change connection type";
            }
        }

        public static string CannotChangeUnitsWhileConnectedText
        {
            get
            {
                return "You must first disconnect to change units";
            }
        }

        public static string CannotChangeVehicleWhileConnectedText
        {
            get
            {
                return "You must first disconnect to change vehicles";
            }
        }

        public static string CannotDeleteInProgressLogText
        {
            get
            {
                // The angle brackets are literal characters, marking this as a status text in the
                // same style as the other bracketed messages.
                return "<cannot delete in-progress log file>";
            }
        }

        public static string CannotDeleteVehicleWhileConnectedText
        {
            get
            {
                return "You must first disconnect to delete vehicles";
            }
        }

        public static string CannotExportSettingsWhileConnectedText
        {
            get
            {
                return "You must first disconnect from the vehicle to export settings";
            }
        }

        public static string CannotImportSettingsWhileConnectedText
        {
            get
            {
                return "You must first disconnect from the vehicle to import settings";
            }
        }

        public static string CategoryText
        {
            get
            {
                return "Category";
            }
        }

        public static string ChangeLayoutCaption
        {
            get
            {
                return "Change Layout";
            }
        }

        public static string ChangesNotAllowedCaption
        {
            get
            {
                return "Changes Not Allowed";
            }
        }

        public static string ChangesToThisSettingRequireForceRestartOfAppContinuePrompt
        {
            get
            {
                return "Changing this setting will require a force restart of the application for it to take effect. Do you want to continue?";
            }
        }

        public static string CheckForUpdatesText
        {
            get
            {
                return "Check for updates";
            }
        }

        public static string CheckingForUpdatesText
        {
            get
            {
                return "Checking for updates...";
            }
        }

        public static string ChooseText
        {
            get
            {
                return "Choose";
            }
        }

        public static string ClearChangesCaption
        {
            get
            {
                return "Clear Changes";
            }
        }

        public static string ClearCodesText
        {
            get
            {
                return "Clear Codes";
            }
        }

        public static string ClearExistingDashboardsCaption
        {
            get
            {
                return "Clear Existing Dashboards?";
            }
        }

        public static string ClearExistingUserDefinedPIDsCaption
        {
            get
            {
                return "Clear Existing User Defined PIDs?";
            }
        }

        public static string ClearingEnhancedCodesGatewayModuleNotPossibleWarningText
        {
            get
            {
                // Verbatim literal: the doubled quotes produce plain quote characters around the
                // two quoted names. It has no braces, so string.Format returns it unchanged.
                return @"""Clearing Trouble Codes"" will only clear codes from the vehicle's engine. Clearing codes on modules other than the engine module requires that ""Network: Enhanced PIDs"" be selected.";
            }
        }

        public static string ClearingTroubleCodesCaption
        {
            get
            {
                return "Clearing Trouble Codes...";
            }
        }

        public static string ClearText
        {
            get
            {
                return "Clear";
            }
        }

        public static string ClearTroubleCodesEngineRunningWarning
        {
            get
            {
                return "Clearing trouble codes while the engine is running will not work. Please turn off the engine first, then try again.";
            }
        }

        public static string ClearTroubleCodesMessage
        {
            get
            {
                // HTML with two separate unordered lists, each holding one item. Each \" escape
                // yields a plain quote character around the quoted command and PID names. It has
                // no braces, so a format pass leaves it as is.
                return "<ul><li>Clears trouble codes from the engine's computer by sending a \"Reset Fault Memory\" (OBD2 Mode $04) command.</li></ul><ul><li>After clearing codes, when the engine is running, many PIDs may not be available for a short time. Also, the \"time since diagnostic codes cleared\" (OBD2 PID $01) will be reset.</li></ul>";
            }
        }

        public static string ClearTroubleCodesText
        {
            get
            {
                return "Clear Trouble Codes";
            }
        }

        public static string ClockText
        {
            get
            {
                return "Clock";
            }
        }

        public static string CloseText
        {
            get
            {
                return "Close";
            }
        }

        public static string CodeText
        {
            get
            {
                return "Code";
            }
        }

        public static string Color2Text
        {
            get
            {
                return "Color 2";
            }
        }

        public static string ColorText
        {
            get
            {
                return "Color";
            }
        }

        public static string ColumnsText
        {
            get
            {
                return "Columns";
            }
        }

        public static string CombineSaePidRequestsCaption
        {
            get
            {
                return "Combine SAE PID Requests";
            }
        }

        public static string CommandsText
        {
            get
            {
                return "Raw Commands";
            }
        }

        public static string CommandTimedOutText
        {
            get
            {
                // The period sits inside the closing angle bracket. The whole bracketed phrase is
                // literal text.
                return "<command timed out.>";
            }
        }

        public static string CommunicationErrorText
        {
            get
            {
                // Bracketed status text. The angle brackets are returned as characters, with no
                // placeholders.
                return "<communication error>";
            }
        }

        public static string CommunicationsText
        {
            get
            {
                return "Communications";
            }
        }

        public static string CommunicationTypeText
        {
            get
            {
                return "Communication Type";
            }
        }

        public static string ComparisonText
        {
            get
            {
                return "Comparison";
            }
        }

        public static string CompleteText
        {
            get
            {
                return "Complete";
            }
        }

        public static string ComponentText
        {
            get
            {
                return "Component";
            }
        }

        public static string ConfigurationText
        {
            get
            {
                return "Configuration";
            }
        }

        public static string ConfigureLoggingOptionsText
        {
            get
            {
                return "Configure Logging Options";
            }
        }

        public static string ConfigureText
        {
            get
            {
                return "Configure";
            }
        }

        public static string ConfirmDeleteAllLogFilesForVehicleText
        {
            get
            {
                return "Are you sure you want to remove all log files for the selected vehicle?";
            }
        }

        public static string ConfirmDeleteItemFormatString
        {
            get
            {
                // One doubled-brace item. The first Format pass leaves "{0}" where the kind of
                // item goes, and a second pass with "vehicle" gives "Are you sure you want to
                // remove the selected vehicle?".
                return "Are you sure you want to remove the selected {{0}}?";
            }
        }

        public static string ConfirmDeleteVehicleText
        {
            get
            {
                // The two <br/> tags put a blank line between the question and its consequences
                // when the text is rendered as HTML. As plain text, the tags appear literally.
                return "Are you sure you want to remove the active vehicle from the vehicle database?<br/><br/>This will remove the specified vehicle, all of its dashboards, and all log files.";
            }
        }

        public static string ConfirmManuallyAddVehicleText
        {
            get
            {
                // The <vin>, <make>, <model>, <firstyear>, <lastyear> and <option> tokens are not
                // composite-format items, so string.Format leaves them untouched. They can only be
                // filled by text replacement. Rendered as HTML before that, they would be read as
                // unknown tags and vanish from view.
                return "<vin> indicates your vehicle is a <make> <model> <firstyear>-<lastyear> <option>. Is this correct?";
            }
        }

        public static string ConfirmRemoveAllText
        {
            get
            {
                return "Are you sure you want to remove all?";
            }
        }

        public static string ConfirmResetTotalTripDataText
        {
            get
            {
                return "This will permanently erase the current total trip data.";
            }
        }

        public static string ConfirmResetTripMeterText
        {
            get
            {
                return "This will reset the current trip meter.";
            }
        }

        public static string ConfirmResetTripMeterTitle
        {
            get
            {
                return "Are you sure?";
            }
        }

        public static string ConnectedText
        {
            get
            {
                return "Connected";
            }
        }

        public static string ConnectingCanceledMessage
        {
            get
            {
                return "Connecting canceled";
            }
        }

        public static string ConnectingText
        {
            get
            {
                return "Connecting...";
            }
        }

        public static string ConnectingToEnhancedNetworkElevatedDiagnosticSessionWarning
        {
            get
            {
                // Each \" escape yields a plain quote character around the feature name. It has no
                // braces, so format passes return it unchanged.
                return "Moving to a non-default diagnostic session may disable some vehicle systems and vehicle computers may stop communicating if not left in the default session for a short time after starting the elevated session. \"Enhanced PIDs\" attempts to return to default diagnostic session after catching up on pending and permanent codes.";
            }
        }

        public static string ConnectingToEnhancedNetworkWarning
        {
            get
            {
                return "Polling enhanced PIDs on multiple supported vehicle networks requires simultaneous connections to each network. Not all vehicles and scan tools can do this and connection may fail as a result.";
            }
        }

        public static string ConnectingToVehicleWithMultipleDiagnosticNetworksMessage
        {
            get
            {
                return "Connecting to a vehicle with multiple diagnostic networks on some Bluetooth LE adapters can take a while. Wait for network scan to complete before trying to connect.";
            }
        }

        public static string ConnectingToYourVehiclePleaseWaitText
        {
            get
            {
                return "Connecting to your vehicle, please wait..";
            }
        }

        public static string ConnectionErrorMessage
        {
            get
            {
                // Begins with two <br/> tags, so when it is appended to another HTML message it
                // starts after a blank line. For example, "Connection failed" plus this text
                // renders as two paragraphs.
                return "<br/><br/>Please check your connection settings and try again.";
            }
        }

        public static string ConnectionFailedText
        {
            get
            {
                return "Connection failed";
            }
        }

        public static string ConnectionModeText
        {
            get
            {
                return "Connection Mode";
            }
        }

        public static string ConnectionRequiredToReadDataMessage
        {
            get
            {
                return "Connection is required to read this data";
            }
        }

        public static string ConnectionSettingsText
        {
            get
            {
                return "Connection Settings";
            }
        }

        public static string ConnectText
        {
            get
            {
                return "Connect";
            }
        }

        public static string ContactSupportCaption
        {
            get
            {
                return "Contact support";
            }
        }

        public static string ContinueText
        {
            get
            {
                return "Continue";
            }
        }

        public static string ContinuousText
        {
            get
            {
                return "Continuous";
            }
        }

        public static string CopyAndLinkDashboardsText
        {
            get
            {
                return "Yes, link dashboards";
            }
        }

        public static string CopyDashboardText
        {
            get
            {
                return "Copy Dashboard";
            }
        }

        public static string CopyLinkDashboardsOtherVehicleToApplyToActiveVehicleText
        {
            get
            {
                // Two doubled-brace items, each inside escaped quotes. After one pass the text
                // reads "the "{0}" vehicle ... "{1}"?". A second pass with "Old" and "New" fills
                // both names in the quotes.
                return "Copy (link) the dashboards for the \"{{0}}\" vehicle to the currently selected supported \"{{1}}\"?";
            }
        }

        public static string CopyText
        {
            get
            {
                return "Copy";
            }
        }

        public static string CounterText
        {
            get
            {
                // After one pass it reads "Counter #{0}". A second pass with 2 gives "Counter #2".
                // The # is a literal character in a composite format string.
                return "Counter #{{0}}";
            }
        }

        public static string CreateACopyOfThisDashboardText
        {
            get
            {
                // Identical to ACopyOfThisDashboardWillBeAddedForActiveVehicleText. Changing one
                // wording does not change the other.
                return "A copy of this dashboard will be linked with the currently selected supported vehicle";
            }
        }

        public static string CSVFileOptionsCaption
        {
            get
            {
                return "CSV File Options";
            }
        }

        public static string CurrencySymbolText
        {
            get
            {
                return "Currency Symbol";
            }
        }

        public static string CurrentCodesText
        {
            get
            {
                return "Current Codes";
            }
        }

        public static string CustomizePageFeatureUseInstructionsText
        {
            get
            {
                return "Press and hold a screen to add, edit, resize, or remove screens.";
            }
        }

        public static string CustomizePageWarningMessage
        {
            get
            {
                return "Data on custom pages will not be saved to a log file";
            }
        }

        public static string CustomizeText
        {
            get
            {
                return "Customize";
            }
        }

        public static string DashboardGaugeSmoothingDescriptionText
        {
            get
            {
                // Holds the visible label. Its companion DashboardGaugeSmoothingText returns a web
                // address, so the Description and Text roles here are the reverse of what the
                // names suggest.
                return "Dashboard Gauge Smoothing";
            }
        }

        public static string DashboardGaugeSmoothingText
        {
            get
            {
                // Returns a web address rather than a label. It has no braces, so it is used as it
                // stands.
                return "https://www.bluedriver.com/dashboard-gauge-smoothing/";
            }
        }

        public static string DashboardIsLinkedWithFollowingVehiclesFormatString
        {
            get
            {
                // Two doubled-brace items: the dashboard name first, then the list of vehicles.
                // Two Format passes are needed, the second with both values, for example "Main"
                // and "A, B".
                return "{{0}} is linked to the following vehicles {{1}}";
            }
        }

        public static string DashboardMenuAvailableAfterInitializationText
        {
            get
            {
                return "Dashboard options will be available once dashboard(s) have been loaded.";
            }
        }

        public static string DashboardsInitializingText
        {
            get
            {
                return "Dashboards are initializing...";
            }
        }

        public static string DashboardsText
        {
            get
            {
                return "Dashboards";
            }
        }

        public static string DataAvailableMoreInformationText
        {
            get
            {
                // Verbatim literal with doubled quotes around {{0}}. After two passes with "Speed"
                // it reads: Touch to find out why "Speed" data is not available.
                return @"Touch to find out why ""{{0}}"" data is not available";
            }
        }

        public static string DataLogsForVehicleFormatString
        {
            get
            {
                // One doubled-brace item. After one pass it reads "Data logs for {0}", and after a
                // second pass with a vehicle name it reads "Data logs for" followed by that name.
                return "Data logs for {{0}}";
            }
        }

        public static string DataNotAvailableText
        {
            get
            {
                return "Data not available";
            }
        }

        public static string DateText
        {
            get
            {
                return "Date";
            }
        }

        public static string DebuggingEnabledText
        {
            get
            {
                return "Debugging Enabled";
            }
        }

        public static string DefaultText
        {
            get
            {
                return "Default";
            }
        }

        public static string DeleteAllCaption
        {
            get
            {
                return "Delete All";
            }
        }

        public static string DeleteDashboardText
        {
            get
            {
                return "Delete Dashboard";
            }
        }

        public static string DeleteLinkedDashboardWarningText
        {
            get
            {
                // One doubled-brace item, standing for the linked vehicles. The sentence after it
                // is fixed, so the second-pass argument has to read well in the middle of a
                // sentence.
                return "This dashboard is also linked with {{0}}. Deleting this dashboard will also delete it from these vehicles.";
            }
        }

        public static string DeleteNonLinkedDashboardWarningText
        {
            get
            {
                // No placeholders or markup. It is the counterpart of
                // DeleteLinkedDashboardWarningText for dashboards with no links.
                return "This dashboard is not linked to any vehicles. Deleting it can only be undone by restoring the default dashboards.";
            }
        }

        public static string DeleteText
        {
            get
            {
                return "Delete";
            }
        }

        public static string DeleteVehicleText
        {
            get
            {
                return "Delete Vehicle";
            }
        }

        public static string DemoModeConnectedMessage
        {
            get
            {
                return "Demo Mode connected";
            }
        }

        public static string DescriptionText
        {
            get
            {
                return "Description";
            }
        }

        public static string DetailsText
        {
            get
            {
                return "Details";
            }
        }

        public static string DetectingModulesCaption
        {
            get
            {
                return "Detecting Modules";
            }
        }

        public static string DeviceNameText
        {
            get
            {
                return "Device Name";
            }
        }

        public static string DeviceText
        {
            get
            {
                return "Device";
            }
        }

        public static string DiagnosticReportNotAvailableText
        {
            get
            {
                return "A diagnostic report is not available for the current settings, time, and/or location. Please try again with different settings and/or from a different location.";
            }
        }

        public static string DiagnosticReportNotAvailableToStoreText
        {
            get
            {
                return "A diagnostic report is not available to store. Please connect to your vehicle, then try again.";
            }
        }

        public static string DiagnosticReportText
        {
            get
            {
                return "Diagnostic Report";
            }
        }

        public static string DiagnosticsText
        {
            get
            {
                return "Diagnostics";
            }
        }

        public static string DisableBackgroundCalculationsCaption
        {
            get
            {
                return "Disable Background Calculations";
            }
        }

        public static string DisableJ1850SafeModeHelpText
        {
            get
            {
                // Each \" escape yields a plain quote character around the setting name. It has no
                // placeholders.
                return "About \"Disable Safe Mode\"";
            }
        }

        public static string DisableJ1850SafeModeText
        {
            get
            {
                return "Disable Safe Mode";
            }
        }

        public static string DisableJ1850SafeModeYesNoWarningPrompt
        {
            get
            {
                return "Are you sure you want to disable safe mode j1850?";
            }
        }

        public static string DisableMode09Text
        {
            get
            {
                // Begins with a <br/> and wraps the whole note in <strong>, so appended to another
                // HTML message it renders as a bold line below it.
                return "<br/><strong>Note: Mode $09 PIDs will be disabled if enabled until T.S.P.M.D. for every request is increased via settings page.</strong>";
            }
        }

        public static string DisconnectingEllipsisText
        {
            get
            {
                // Differs from DisconnectingText only by the trailing ellipsis. The two are
                // separate literals.
                return "Disconnecting...";
            }
        }

        public static string DisconnectingText
        {
            get
            {
                return "Disconnecting";
            }
        }

        public static string DisconnectRequiredCaption
        {
            get
            {
                return "Disconnect Required";
            }
        }

        public static string DisconnectText
        {
            get
            {
                return "Disconnect";
            }
        }

        public static string DiscoveringIxtaVelText
        {
            get
            {
                return "Discovering IxtaVel LX adapter...";
            }
        }

        public static string DismissText
        {
            get
            {
                return "Dismiss";
            }
        }

        public static string DisplayLabelText
        {
            get
            {
                return "Display Label";
            }
        }

        public static string DisplayLegendText
        {
            get
            {
                return "Display Legend";
            }
        }

        public static string DistanceText
        {
            get
            {
                return "Distance";
            }
        }

        public static string DistanceToEmptyText
        {
            get
            {
                return "Distance To Empty";
            }
        }

        public static string DoneText
        {
            get
            {
                return "Done";
            }
        }

        public static string DoNotAcceptText
        {
            get
            {
                return "Do not accept";
            }
        }

        public static string DoNotDisplayAgainText
        {
            get
            {
                return "Do not display again!";
            }
        }

        public static string DoNotShowConnectionErrorDialogText
        {
            get
            {
                return "Do not show connection error dialog";
            }
        }

        public static string DontAllowText
        {
            get
            {
                return "Don't Allow";
            }
        }

        public static string DownloadAddOnsTitleText
        {
            get
            {
                return "Download Add-Ons";
            }
        }

        public static string DownloadCancelledText
        {
            get
            {
                return "Download Cancelled";
            }
        }

        public static string DownloadCompletedText
        {
            get
            {
                // Begins in lower case, as do DownloadingText and DownloadsInProgressText. This
                // suits text placed after a count, for example "3 downloads completed".
                return "downloads completed";
            }
        }

        public static string DownloadErrorTitleText
        {
            get
            {
                return "Download Error";
            }
        }

        public static string DownloadFailedText
        {
            get
            {
                return "Download error occurred";
            }
        }

        public static string DownloadingText
        {
            get
            {
                // Lower-case, like the other download status fragments, and without a trailing
                // space or ellipsis.
                return "downloading";
            }
        }

        public static string DownloadPausedText
        {
            get
            {
                return "Download Paused";
            }
        }

        public static string DownloadRequiresDisconnectText
        {
            get
            {
                return "You must first disconnect from your vehicle to download enhanced diagnostics add-ons";
            }
        }

        public static string DownloadsInProgressText
        {
            get
            {
                // Lower-case fragment with no placeholder. Any count shown with it has to be
                // joined by the caller.
                return "downloads in progress";
            }
        }

        public static string DownloadText
        {
            get
            {
                return "Download";
            }
        }

        public static string DoYouLikeThisAppText
        {
            get
            {
                return "Do you like this app?";
            }
        }

        public static string DurationText
        {
            get
            {
                return "Duration";
            }
        }

        public static string DwellTimeText
        {
            get
            {
                return "Dwell Time";
            }
        }

        public static string ECUResponseWaitTimeCaption
        {
            get
            {
                return "ECU Response Wait Time";
            }
        }

        public static string ECUResponseWaitTimeDescriptionText
        {
            get
            {
                return "How long to wait for a response from the ELM327 interface";
            }
        }

        public static string ECUText
        {
            get
            {
                return "Electronic Control Unit";
            }
        }

        public static string EditSettingsText
        {
            get
            {
                return "Edit Settings";
            }
        }

        public static string EditText
        {
            get
            {
                return "Edit";
            }
        }

        public static string EditVehicleText
        {
            get
            {
                return "Edit Vehicle";
            }
        }

        public static string ElectricEnergyConsumedCaption
        {
            get
            {
                return "Electric Energy Consumed";
            }
        }

        public static string ElectricEnergyEconomyCaption
        {
            get
            {
                return "Electric Energy Economy";
            }
        }

        public static string EmailText
        {
            get
            {
                return "Email";
            }
        }

        public static string EnableBluetoothCaption
        {
            get
            {
                return "Enable Bluetooth";
            }
        }

        public static string EnableCommandsText
        {
            get
            {
                return "Enable Raw Commands";
            }
        }

        public static string EnabledText
        {
            get
            {
                return "Enabled";
            }
        }

        public static string EnablingSimpleDashboardManagementWillLinkAllDashboardsText
        {
            get
            {
                // One doubled-brace item inside escaped quotes. After two passes with "Car" it
                // reads: ...link all dashboards to the "Car" vehicle.
                return "Enabling simple dashboard management will link all dashboards to the \"{{0}}\" vehicle";
            }
        }

        public static string EndingLocationText
        {
            get
            {
                return "Ending";
            }
        }

        public static string EndTimeText
        {
            get
            {
                return "End Time";
            }
        }

        public static string EnginePowerText
        {
            get
            {
                return "Engine Power";
            }
        }

        public static string EngineSizeExplanationText
        {
            get
            {
                // Returns a web address despite the Text suffix. EngineSizeLitersText below holds
                // the visible label.
                return "https://www.adapterblog.example/blog/engine-size-liters-cid/";
            }
        }

        public static string EngineSizeLitersText
        {
            get
            {
                return "Engine Size (L)";
            }
        }

        public static string EngineTorqueText
        {
            get
            {
                return "Engine Torque";
            }
        }

        public static string EnglishText
        {
            get
            {
                // Same text as EnglishUnitsText, but a separate literal, so a language label and a
                // unit label can diverge later without affecting each other.
                return "English";
            }
        }

        public static string EnglishUnitsText
        {
            get
            {
                // Same text as EnglishText. The two are independent literals.
                return "English";
            }
        }

        public static string EnhancedDiagnosticDatabaseNewerThanApplicationWarningMessage
        {
            get
            {
                // Begins with two <br/> tags, so it renders as a separate paragraph when appended
                // to another HTML message. It has no placeholders.
                return "<br/><br/>The current enhanced PIDs database is newer than this application and probably does not reflect the most up to date diagnostics.";
            }
        }

        public static string EnhancedDiagnosticDatabaseOlderThanApplicationMobileWarningMessageFormatText
        {
            get
            {
                // Verbatim literal: the doubled quotes yield plain quotes around the menu path and
                // button names. It holds HTML <strong> and <br/> tags, and its name says
                // FormatText though it has no braces, so a format pass returns it unchanged.
                return @"<br/><br/><strong>Option 1</strong>: Re-download add-ons for vehicle via ""Additional Vehicle Features > Diagnostic Support"".<br/><br/><strong>Option 2</strong>: Tap ""Get free app updates"" (for Android) or ""Check for Updates"" (for iOS) to update the app";
            }
        }

        public static string EnhancedDiagnosticsAreBeingUpdatedTryAgainLaterText
        {
            get
            {
                return "Diagnostics are being updated. Try connecting again later.";
            }
        }

        public static string EnhancedDiagnosticsAvailableText
        {
            get
            {
                // Begins in lower case with no leading space, so text joined in front of it must
                // supply its own separator. For example, "Add-on " plus this gives "Add-on is now
                // available".
                return "is now available";
            }
        }

        public static string EnhancedDiagnosticsExplanationMessage
        {
            get
            {
                // Returns a web address, not display text. It has no placeholders.
                return "https://www.vehiclehelp.example/why-get-enhanced-diagnostics";
            }
        }

        public static string EnhancedNetworkCaption
        {
            get
            {
                // The visible setting name that the quoted wording in
                // ClearingEnhancedCodesGatewayModuleNotPossibleWarningText matches. The two are
                // separate literals.
                return "Network: Enhanced PIDs";
            }
        }

        public static string EnhancedNetworksCaption
        {
            get
            {
                return "Enhanced Networks";
            }
        }

        public static string EnhancedPidScanWarningFormatString
        {
            get
            {
                // Two doubled-brace items: {{0}} names the add-on, and {{1}} sits inside the
                // escaped quotes of the setting name. After two passes with "X" and 10, the
                // setting reads "T.S.P.M.D. Every 10 Requests".
                return "{{0}} scans more questionable idle PIDs than other OEM Diagnostics add-ons. This may take much longer because every scan command may time out. If you decide to scan anyway, please consider increasing \"T.S.P.M.D. Every {{1}} Requests\" in settings, as you might miss messages that automatically appear every second.";
            }
        }

        public static string EnterFileNameText
        {
            get
            {
                return "Enter File Name";
            }
        }

        public static string EnterVehicleNameAndVinText
        {
            get
            {
                // The <br/> splits the two sentences onto separate lines when rendered as HTML.
                return "Enter a name and VIN for the vehicle.<br/>Decoding the VIN is required.";
            }
        }

        public static string EquationText
        {
            get
            {
                return "Equation";
            }
        }

        public static string ErrorCaption
        {
            get
            {
                // Same text as ErrorText. One is named as a caption and the other as text, but the
                // values are equal.
                return "Error";
            }
        }

        public static string ErrorOccuredCompletingPurchaseText
        {
            get
            {
                return "The purchase was not completed.";
            }
        }

        public static string ErrorOccurredCheckingForUpdatesWiFiConnectionText
        {
            get
            {
                return "Error occurred checking for updates. Please check your Wi-Fi connection and try again.";
            }
        }

        public static string ErrorOccurredConnectingToAppStoreText
        {
            get
            {
                return "Error occurred connecting to app store";
            }
        }

        public static string ErrorText
        {
            get
            {
                // Same text as ErrorCaption. They are separate literals.
                return "Error";
            }
        }

        public static string ExportedSettingsAvailableAtLocationText
        {
            get
            {
                // Ends with a space, so appending a path p gives "Exported settings have been
                // written to p" with exactly one space before it.
                return "Exported settings have been written to ";
            }
        }

        public static string ExportFailedText
        {
            get
            {
                return "Export failed";
            }
        }

        public static string ExportingSettingsText
        {
            get
            {
                return "Exporting settings...";
            }
        }

        public static string ExportSettingsText
        {
            get
            {
                return "Export Settings";
            }
        }

        public static string ExportSucceededText
        {
            get
            {
                return "Export succeeded";
            }
        }

        public static string ExportText
        {
            get
            {
                return "Export";
            }
        }

        public static string ExtraContentDownloadingWaitForDownloadToCompleteBeforeConnectingText
        {
            get
            {
                return "Extra content is currently being downloaded. Please wait for downloads to complete before connecting.";
            }
        }

        public static string FailText
        {
            get
            {
                return "Fail";
            }
        }

        public static string FastestText
        {
            get
            {
                return "Fastest";
            }
        }

        public static string FastPollingText
        {
            get
            {
                // Bracketed status text. The angle brackets are literal characters.
                return "<fast polling>";
            }
        }

        public static string FeatureDisabledWhileVehicleInMotionWarningText
        {
            get
            {
                return "This feature is disabled while vehicle in motion.";
            }
        }

        public static string FeatureNotSupportedByConnectedAdapterText
        {
            get
            {
                return "Feature not supported by the connected adapter";
            }
        }

        public static string FeatureOnlyAvailableOnToyotaOrLexusVehiclesWithEnhancedAddOnText
        {
            get
            {
                return "This feature is only available on Toyota or Lexus vehicles with enhanced addon";
            }
        }

        public static string FileSizeText
        {
            get
            {
                return "File Size";
            }
        }

        public static string FilesText
        {
            get
            {
                return "Files";
            }
        }

        public static string FileSystemCaption
        {
            get
            {
                return "File System";
            }
        }

        public static string FinishingSpeedText
        {
            get
            {
                return "Finishing Speed";
            }
        }

        public static string FirmwareIDText
        {
            get
            {
                return "Firmware ID";
            }
        }

        public static string FirmwareVersionText
        {
            get
            {
                return "Firmware Version";
            }
        }

        public static string FirstNameText
        {
            get
            {
                return "First Name";
            }
        }

        public static string FirstOccurrenceCaption
        {
            get
            {
                return "First Occurrence";
            }
        }

        public static string FirstTimeConnectingEnhancedNoVehicleFormatText
        {
            get
            {
                // \r\n is a real carriage return and line feed, not HTML, unlike the <br/> used in
                // the sibling texts. One Format pass leaves {0}, and a second inserts the vehicle
                // name.
                return "Enhanced PIDs are now available for your {{0}}.\r\nSelecting it from the list below will configure PIDs and communication settings";
            }
        }

        public static string FirstTimeConnectingEnhancedVehicleNoConfirmationFormatText
        {
            get
            {
                // HTML image: in a regular literal \' is just an apostrophe, so the attributes are
                // quoted with single quotes. After two passes, {{1}} becomes the image source and
                // {{0}} the vehicle name. The image is sized at 300 by 225.
                return "Is this your {{0}}?<br/><br/><img src=\'{{1}}\' width=\'300\' height=\'225\'/>";
            }
        }

        public static string FirstTimeConnectingEnhancedVehicleWithConfirmationFormatText
        {
            get
            {
                // Mixes real \r\n line breaks with an HTML <img> tag. {{1}} fills the image source
                // after two passes. The double space before the height attribute is harmless to an
                // HTML parser.
                return "Enhanced PIDs are now available for your {{0}}. If not, please select a + key option from the list.\r\nIs your vehicle shown in this image?\r\n<img src=\'{{1}}\' width=\'300\'  height=\'225\'/>";
            }
        }

        public static string FirstTimeConnectingToVehicleNoConfirmationFormatText
        {
            get
            {
                // Same pattern as the enhanced variant above but without width and height
                // attributes, so the image renders at its natural size.
                return "Is this your {{0}}?<br/><br/><img src=\'{{1}}\' />";
            }
        }

        public static string FirstTimeConnectingToVehicleSetupVehicleBuildFormatText
        {
            get
            {
                // Has no placeholder despite FormatText in its name, and no braces, so
                // string.Format returns it unchanged.
                return "Set up vehicle build and engine size for more accurate fuel economy for this vehicle on the next screen";
            }
        }

        public static string FirstTimeConnectingToVehicleText
        {
            get
            {
                // A whole HTML heading, so it renders as a large title when shown through HTML.
                return "<h1>First Time Connecting This Vehicle?</h1>";
            }
        }

        public static string FirstTimeConnectingToVehicleWithConfirmationFormatText
        {
            get
            {
                // \r\n gives a real line break before the HTML image. The image source comes from
                // the single doubled-brace item after two passes.
                return "Is your vehicle shown here? If not, please select a + key option from the list.\r\n<img src=\'{{0}}\' />";
            }
        }

        public static string FormatText
        {
            get
            {
                return "Format";
            }
        }

        public static string FreezeFrameDataWithNoCodesWarning
        {
            get
            {
                return "Is it normal to have freeze frame data without an active DTC";
            }
        }

        public static string FreezeFrameText
        {
            get
            {
                return "Freeze Frame";
            }
        }

        public static string FreezeHeadersText
        {
            get
            {
                return "Freeze Headers";
            }
        }

        public static string FuelCalculationMethodText
        {
            get
            {
                return "Calculation Method";
            }
        }

        public static string FuelCostPerUnitText
        {
            get
            {
                return "Fuel Cost/Unit";
            }
        }

        public static string FuelDisplayType_FuelCost
        {
            get
            {
                return "Fuel & Cost";
            }
        }

        public static string FuelEconomyText
        {
            get
            {
                return "Fuel Economy";
            }
        }

        public static string FuelRemainingText
        {
            get
            {
                return "Fuel Remaining";
            }
        }

        public static string FuelTankCapacityText
        {
            get
            {
                return "Fuel Tank Capacity";
            }
        }

        public static string FuelText
        {
            get
            {
                return "Fuel";
            }
        }

        public static string FuelTypeText
        {
            get
            {
                return "Fuel Type";
            }
        }

        public static string FunctionsAffectingVehicleOperationWarning
        {
            get
            {
                return "Functions that affect vehicle operation should only be used <b>after</b> a thorough understanding of the consequences of such actions has been obtained. Otherwise, damage to vehicle components may result.";
            }
        }

        public static string GeneralInformationText
        {
            get
            {
                return "General Information";
            }
        }

        public static string GeneralText
        {
            get
            {
                return "General";
            }
        }

        public static string GenericOBD2Text
        {
            get
            {
                return "Generic OBD2";
            }
        }

        public static string GetEnhancedOEMAddOnsText
        {
            get
            {
                return "Get free Enhanced OEM Add-Ons";
            }
        }

        public static string GetText
        {
            get
            {
                return "Get";
            }
        }

        public static string GettingText
        {
            get
            {
                return "Getting...";
            }
        }

        public static string GetWalkingDirectionsText
        {
            get
            {
                return "Get Walking Directions";
            }
        }

        public static string GPSSpeedText
        {
            get
            {
                return "GPS Speed";
            }
        }

        public static string GraphConfigurationCaption
        {
            get
            {
                return "Graph Configuration";
            }
        }

        public static string GraphSettingsText
        {
            get
            {
                return "Graph Settings";
            }
        }

        public static string GraphsText
        {
            get
            {
                return "Graphs";
            }
        }

        public static string GraphText
        {
            get
            {
                return "Graph";
            }
        }

        public static string GraphTypeCaption
        {
            get
            {
                return "Graph Type";
            }
        }

        public static string GridText
        {
            get
            {
                return "Grid";
            }
        }

        public static string HardwareIDText
        {
            get
            {
                return "Hardware ID";
            }
        }

        public static string HelpText
        {
            get
            {
                return "Help";
            }
        }

        public static string HideStatusBarCaption
        {
            get
            {
                return "Hide Status Bar";
            }
        }

        public static string HighVoltageBatteryCapacitykWhCaption
        {
            get
            {
                return "High Voltage Battery Capacity (kWh)";
            }
        }

        public static string HistoricalCodesText
        {
            get
            {
                return "Historical Codes";
            }
        }

        public static string HistoryText
        {
            get
            {
                return "History";
            }
        }

        public static string HorzAccuracyText
        {
            get
            {
                return "Horz. Accuracy";
            }
        }

        public static string HybridEVBatteryPowerCaption
        {
            get
            {
                return "Hybrid/EV Battery Power";
            }
        }

        public static string HybridEVText
        {
            get
            {
                return "Hybrid/EV";
            }
        }

        public static string IAgreeCaption
        {
            get
            {
                return "I Agree";
            }
        }

        public static string IDoNotAgreeCaption
        {
            get
            {
                return "I Do Not Agree";
            }
        }

        public static string ImageFileText
        {
            get
            {
                return "Image File";
            }
        }

        public static string ImportantUpdatesCaption
        {
            get
            {
                return "Important Updates";
            }
        }

        public static string ImportFailedText
        {
            get
            {
                return "Import failed";
            }
        }

        public static string ImportFromFileText
        {
            get
            {
                return "Import From File";
            }
        }

        public static string ImportingSettingsText
        {
            get
            {
                return "Importing settings...";
            }
        }

        public static string ImportingText
        {
            get
            {
                return "Importing...";
            }
        }

        public static string ImportPredefinedPidText
        {
            get
            {
                return "Import Predefined PID";
            }
        }

        public static string ImportSettingsText
        {
            get
            {
                return "Import Settings";
            }
        }

        public static string ImportSucceededText
        {
            get
            {
                return "Import succeeded";
            }
        }

        public static string ImportText
        {
            get
            {
                return "Import";
            }
        }

        public static string IMReadinessCaption
        {
            get
            {
                return "IM Readiness";
            }
        }

        public static string IncludesModulesOnNetworkFormatString
        {
            get
            {
                return "Includes {{0}} on {{1}}";
            }
        }

        public static string IncompleteText
        {
            get
            {
                return "Incomplete";
            }
        }

        public static string InformationText
        {
            get
            {
                return "Information";
            }
        }

        public static string InfoTypesCaption
        {
            get
            {
                return "Info Types";
            }
        }

        public static string InPerformanceTrackingText
        {
            get
            {
                return "In Performance Tracking";
            }
        }

        public static string InProgressText
        {
            get
            {
                return "In Progress";
            }
        }

        public static string InstantElectricEnergyEconomyCaption
        {
            get
            {
                return "Instant Electric Energy Economy";
            }
        }

        public static string InstantElectricEnergyRateCaption
        {
            get
            {
                return "Instant Electric Energy Rate";
            }
        }

        public static string InterfaceConnectedText
        {
            get
            {
                return "Interface connected. Attempting to communicate with vehicle...";
            }
        }

        public static string InterfaceInitializationText
        {
            get
            {
                return "Initializing interface module...";
            }
        }

        public static string InternetConnectionRequiredText
        {
            get
            {
                return "You must have an active Internet connection to download enhanced diagnostics add-ons.";
            }
        }

        public static string InternetRequiredTitleText
        {
            get
            {
                return "Internet Required";
            }
        }

        public static string InvalidDataLengthReceivedText
        {
            get
            {
                return "<invalid data length received>";
            }
        }

        public static string InvalidFileNameText
        {
            get
            {
                return "Invalid File Name";
            }
        }

        public static string InvalidFinishingSpeedText
        {
            get
            {
                return "Invalid Finishing Speed";
            }
        }

        public static string InvalidForCANVehiclesMessage
        {
            get
            {
                return "Data can be misinterpreted on CAN vehicles if this is your only way communicating with the vehicle";
            }
        }

        public static string InvalidForNonCANVehiclesMessage
        {
            get
            {
                return "Data can be misinterpreted on non-CAN vehicles if this is your only way communicating with the vehicle";
            }
        }

        public static string InvalidMonitorStatusData
        {
            get
            {
                return "Invalid Monitor Status Data";
            }
        }

        public static string InvalidStartingSpeedText
        {
            get
            {
                return "Invalid Starting Speed";
            }
        }

        public static string InvalidValueText
        {
            get
            {
                return "Invalid Value";
            }
        }

        public static string IpAddressText
        {
            get
            {
                return "IP Address";
            }
        }

        public static string ItemText
        {
            get
            {
                return "Item";
            }
        }

        public static string J1850SafeModeText
        {
            get
            {
                return "J1850 Safe Mode";
            }
        }

        public static string KeepaliveEnabledText
        {
            get
            {
                return "Keepalive Enabled";
            }
        }

        public static string KeepScreenOnText
        {
            get
            {
                return "Keep Screen On";
            }
        }

        public static string LanguageText
        {
            get
            {
                return "Language";
            }
        }

        public static string LastConnectionCaption
        {
            get
            {
                return "Last Connection";
            }
        }

        public static string LastNameText
        {
            get
            {
                return "Last Name";
            }
        }

        public static string LastText
        {
            get
            {
                return "Last";
            }
        }

        public static string LatestOccurrenceCaption
        {
            get
            {
                return "Last Occurrence";
            }
        }

        public static string LatitudeText
        {
            get
            {
                return "Latitude";
            }
        }

        public static string LegendFontSizeCaption
        {
            get
            {
                return "Legend Font Size";
            }
        }

        public static string LengthText
        {
            get
            {
                return "Length";
            }
        }

        public static string LineWidthText
        {
            get
            {
                return "Line Width";
            }
        }

        public static string LinkText
        {
            get
            {
                return "Link";
            }
        }

        public static string LoadDefaultDashboardsText
        {
            get
            {
                return "Load Default Dashboards";
            }
        }

        public static string LoadingEllipsis
        {
            get
            {
                return "Loading...";
            }
        }

        public static string LoadingExtrasTitleText
        {
            get
            {
                return "Loading Extras";
            }
        }

        public static string LoadingFilesText
        {
            get
            {
                return "Loading files...";
            }
        }

        public static string LoadingFileText
        {
            get
            {
                return "Loading file...";
            }
        }

        public static string LoadingVehicleDataText
        {
            get
            {
                return "Loading vehicle data...";
            }
        }

        public static string LoadText
        {
            get
            {
                return "Load";
            }
        }

        public static string LocationDataIsNotAvailableText
        {
            get
            {
                return "Location data is not available";
            }
        }

        public static string LocationDisclosureReasonFormatText
        {
            get
            {
                // Two doubled-brace items: the first takes the application name and the second the
                // feature. Two passes with "A" and "logging" give "A collects location data to
                // enable logging even when...".
                return "{{0}} collects location data to enable {{1}} even when the app is closed or not in use.";
            }
        }

        public static string LocationPermissionRequiredText
        {
            get
            {
                return "Location permission is required to enable GPS location services and track recorded drives.";
            }
        }

        public static string LocationPermissionRequiredToConnectToBleScanToolsText
        {
            get
            {
                return "Location permission is required to connect to Bluetooth LE OBD adapters, as all Bluetooth LE devices are considered locations on Android devices.";
            }
        }

        public static string LocationPermissionRequiredToPairBluetoothDevicesText
        {
            get
            {
                return "Location permission is required to pair to your vehicle, as all Bluetooth devices are considered locations on Android devices.";
            }
        }

        public static string LocationText
        {
            get
            {
                return "Location";
            }
        }

        public static string LoggingControlAutomaticExplanationText
        {
            get
            {
                // Returns a web address whose #automatic fragment selects a section of the page.
                // LoggingControlManualExplanationText points to the same page with a different
                // fragment.
                return "https://www.vehiclehelp.example/automatic-vs-manual-logging/#automatic";
            }
        }

        public static string LoggingControlCaption
        {
            get
            {
                return "Logging Control";
            }
        }

        public static string LoggingControlManualExplanationText
        {
            get
            {
                // Same page as LoggingControlAutomaticExplanationText, differing only in the
                // #manual fragment.
                return "https://www.vehiclehelp.example/automatic-vs-manual-logging/#manual";
            }
        }

        public static string LoggingEnabledText
        {
            get
            {
                return "Logging Enabled";
            }
        }

        public static string LoggingText
        {
            get
            {
                return "Logging";
            }
        }

        public static string LoggingTriggerText
        {
            get
            {
                return "Logging Trigger";
            }
        }

        public static string LoginText
        {
            get
            {
                return "Login";
            }
        }

        public static string LogoutText
        {
            get
            {
                return "Logout";
            }
        }

        public static string LogSetupText
        {
            get
            {
                // Returns the same text as LoggingText despite its different name.
                return "Logging";
            }
        }

        public static string LogsText
        {
            get
            {
                return "Logs";
            }
        }

        public static string LongitudeText
        {
            get
            {
                return "Longitude";
            }
        }

        public static string MakeSureYouHaveAnActiveInternetConnectionTryAgainText
        {
            get
            {
                return "Please ensure Wi-Fi or Data connections are turned on and try again";
            }
        }

        public static string MakeText
        {
            get
            {
                return "Make";
            }
        }

        public static string ManageDashboardsText
        {
            get
            {
                return "Manage Dashboards";
            }
        }

        public static string ManuallySelectBluetoothLEAdapterText
        {
            get
            {
                return "Manually select Bluetooth LE adapter";
            }
        }

        public static string ManufacturerDefinedText
        {
            get
            {
                // Bracketed status text. The angle brackets are literal characters.
                return "<manufacturer defined>";
            }
        }

        public static string ManufacturerText
        {
            get
            {
                return "Manufacturer";
            }
        }

        public static string MapModeText
        {
            get
            {
                return "Map Mode";
            }
        }

        public static string MapsText
        {
            get
            {
                return "Maps";
            }
        }

        public static string MaxColorText
        {
            get
            {
                return "Max Color";
            }
        }

        public static string MaximumText
        {
            get
            {
                return "Maximum";
            }
        }

        public static string MaxText
        {
            get
            {
                return "Max";
            }
        }

        public static string MayBeNecessaryToConfigureWiFiSettingsText
        {
            get
            {
                return "It may be necessary to reconfigure Wi-Fi settings on the connected OBD2 device";
            }
        }

        public static string MenuText
        {
            get
            {
                return "Menu";
            }
        }

        public static string MessagesText
        {
            get
            {
                return "Messages";
            }
        }

        public static string MetricText
        {
            get
            {
                // Same text as MetricUnitsText, as a separate literal.
                return "Metric";
            }
        }

        public static string MetricToEnglishOffsetText
        {
            get
            {
                return "Metric to English Offset";
            }
        }

        public static string MetricToEnglishScaleFactorText
        {
            get
            {
                return "Metric to English Factor";
            }
        }

        public static string MetricUnitsText
        {
            get
            {
                // Same text as MetricText. Changing one leaves the other as it is.
                return "Metric";
            }
        }

        public static string MILOffText
        {
            get
            {
                return "MIL Off";
            }
        }

        public static string MILOnText
        {
            get
            {
                return "MIL On";
            }
        }

        public static string MILStatusText
        {
            get
            {
                return "MIL Status";
            }
        }

        public static string MinColorText
        {
            get
            {
                return "Min Color";
            }
        }

        public static string MinimumText
        {
            get
            {
                return "Minimum";
            }
        }

        public static string MinMaxText
        {
            get
            {
                return "Min/Max";
            }
        }

        public static string MinText
        {
            get
            {
                return "Min";
            }
        }

        public static string Mode01PowerTrainDiagnosticDataText
        {
            get
            {
                return "Powertrain Diagnostic Data";
            }
        }

        public static string Mode02FreezeFrameText
        {
            get
            {
                return "Freeze Frame Data";
            }
        }

        public static string Mode05OxygenSensorsText
        {
            get
            {
                // Same text as OxygenSensorsText, as a separate literal.
                return "Oxygen Sensors";
            }
        }

        public static string Mode06OnBoardMonitoringText
        {
            get
            {
                return "On-Board Monitoring";
            }
        }

        public static string Mode09VehicleInformationText
        {
            get
            {
                // Same text as VehicleInformationText. They are independent literals.
                return "Vehicle Information";
            }
        }

        public static string ModelText
        {
            get
            {
                return "Model";
            }
        }

        public static string ModeText
        {
            get
            {
                return "Mode";
            }
        }

        public static string ModuleHasNotBeenScannedText
        {
            get
            {
                return "Module has not been scanned";
            }
        }

        public static string ModuleHeaderText
        {
            get
            {
                return "Module Header";
            }
        }

        public static string MonitorStatusNotAvailableErrorMessage
        {
            get
            {
                return "Monitor status not available";
            }
        }

        public static string MonitorStatusReportText
        {
            get
            {
                return "Monitor Status Report";
            }
        }

        public static string MonitorsText
        {
            get
            {
                return "Monitors";
            }
        }

        public static string MSCANAdapterRequiredToConnectToMSCANNetworkText
        {
            get
            {
                // Each \" escape yields plain quotes around the network name. It has no
                // placeholders.
                return "An adapter with MSCAN support is required to connect to \"MSCAN\" networks";
            }
        }

        public static string MustAcceptTermsAndConditionsToUseFeatureText
        {
            get
            {
                return "You must accept Terms and Conditions in the settings to use this feature";
            }
        }

        public static string MustDisconnectBeforeDownloadContentForProductText
        {
            get
            {
                // One doubled-brace item for the product. After two passes with "X" it reads
                // "...to download X content."
                return "You must first disconnect from your vehicle to download {{0}} content.";
            }
        }

        public static string MyVehicleMakeIsNotListedText
        {
            get
            {
                // Two doubled-brace items. After two passes with "2015" and "Make" it reads "My
                // 2015 Make Is Not Listed". The next three texts extend the same pattern with more
                // items.
                return "My {{0}} {{1}} Is Not Listed";
            }
        }

        public static string MyVehicleModelIsNotListedText
        {
            get
            {
                // Three doubled-brace items, one more than MyVehicleMakeIsNotListedText. Every
                // value must be supplied on the second pass, or string.Format throws
                // FormatException.
                return "My {{0}} {{1}} {{2}} Is Not Listed";
            }
        }

        public static string MyVehicleOptionIsNotListedText
        {
            get
            {
                // Five items, with a hyphen between {{3}} and {{4}}. After two passes with a, b,
                // c, 2010 and 2014, it reads "My a b c 2010-2014 Is Not Listed".
                return "My {{0}} {{1}} {{2}} {{3}}-{{4}} Is Not Listed";
            }
        }

        public static string MyVehicleYearIsNotListedText
        {
            get
            {
                // Five items like the option variant, but joined by a slash between {{3}} and
                // {{4}}. The separator is the only difference between the two.
                return "My {{0}} {{1}} {{2}} {{3}}/{{4}} Is Not Listed";
            }
        }

        public static string NameText
        {
            get
            {
                return "Name";
            }
        }

        public static string NavigationText
        {
            get
            {
                return "Navigation";
            }
        }

        public static string NetworkScanCaption
        {
            get
            {
                return "Search";
            }
        }

        public static string NetworkScanCompletedNoModulesDetectedCheckSettingsTryAgainText
        {
            get
            {
                return "Network scan complete. No modules were detected. Please check your settings and try again.";
            }
        }

        public static string NetworkScanCompletedPressOKToConnectText
        {
            get
            {
                return "Network scan complete. Press OK to connect.";
            }
        }

        public static string NetworkScanFailedTryAgainText
        {
            get
            {
                return "Network scan failed. Please check your settings and try again.";
            }
        }

        public static string NetworkScanRequiredPerformScanNowPromptFormatString
        {
            get
            {
                // A <br/> moves the doubled-brace item to its own line when rendered as HTML.
                // After two passes it shows the extra detail given as the argument.
                return "Do you want to scan network now? Settings will be restored at completion or failure.<br/>{{0}}";
            }
        }

        public static string NetworkText
        {
            get
            {
                return "Network";
            }
        }

        public static string NewSettingCaption
        {
            get
            {
                // Same text as NewText. They are separate literals.
                return "New";
            }
        }

        public static string NewText
        {
            get
            {
                // Same text as NewSettingCaption.
                return "New";
            }
        }

        public static string NewVehicleConnectedText
        {
            get
            {
                return "New vehicle connected";
            }
        }

        public static string NextText
        {
            get
            {
                return "Next";
            }
        }

        public static string NoAvailableCustomizationsForSelectedModuleText
        {
            get
            {
                return "No available customizations for the selected module";
            }
        }

        public static string NoAvailableCustomizationsForThisVehicleText
        {
            get
            {
                return "No available customizations for this vehicle";
            }
        }

        public static string NoDashboardsForActiveVehicleLoadDefaultDashboardsText
        {
            get
            {
                // Shares its first sentence with
                // NoDashboardsForActiveVehicleUseMenuToAddDashboardText. Only the advice that
                // follows differs.
                return "A dashboard is need for this option to work. Please load default dashboards.";
            }
        }

        public static string NoDashboardsForActiveVehicleUseMenuToAddDashboardText
        {
            get
            {
                // Same opening sentence as the previous text. The second sentence points to the
                // dashboard menu instead of the defaults.
                return "A dashboard is need for this option to work. Please use the dashboard menu to add one.";
            }
        }

        public static string NoDashboardsLoadDefaultDashboardsText
        {
            get
            {
                // Returns only the two words. The hint about loading defaults is in
                // NoDashboardsForActiveVehicleLoadDefaultDashboardsText.
                return "No dashboards";
            }
        }

        public static string NoDatabaseProblem
        {
            get
            {
                return "The vehicle database for this add-on is not installed.";
            }
        }

        public static string NoDataReceivedText
        {
            get
            {
                // Bracketed status text, with literal angle brackets.
                return "<no data received>";
            }
        }

        public static string NoFreezeFrameDataAvailableText
        {
            get
            {
                return "No freeze frame data available";
            }
        }

        public static string NoLogFilesForActiveVehicleText
        {
            get
            {
                return "No log files for the currently selected vehicle";
            }
        }

        public static string NoneText
        {
            get
            {
                return "None";
            }
        }

        public static string NoNewPIDsWereFoundToImportText
        {
            get
            {
                return "No new PIDs were found to import";
            }
        }

        public static string NoPairedBluetoothAdaptersAndroidWarning
        {
            get
            {
                return "No paired Bluetooth adapters were found. Please go to your Bluetooth settings and pair an adapter. Most adapters use one of the following passwords: 1234, 0000, 6789";
            }
        }

        public static string NoResultsAvailableText
        {
            get
            {
                return "No results available";
            }
        }

        public static string NoStoredDiagnosticReportsText
        {
            get
            {
                return "No stored diagnostic reports";
            }
        }

        public static string NotAvailableText
        {
            get
            {
                return "Not available";
            }
        }

        public static string NotConnectedMessage
        {
            get
            {
                // Differs from NotConnectedText only in the case of the second word.
                return "Not connected";
            }
        }

        public static string NotConnectedText
        {
            get
            {
                // Title-case counterpart of NotConnectedMessage. A case-sensitive comparison tells
                // the two apart.
                return "Not Connected";
            }
        }

        public static string NotesText
        {
            get
            {
                return "Notes";
            }
        }

        public static string NoText
        {
            get
            {
                return "No";
            }
        }

        public static string NotNowText
        {
            get
            {
                return "Not Now";
            }
        }

        public static string NoTroubleCodesAvailableMessage
        {
            get
            {
                return "No trouble codes available";
            }
        }

        public static string NoTroubleCodesText
        {
            get
            {
                // Lower-case, unlike NoTroubleCodesAvailableMessage, so it suits use in the middle
                // of a sentence.
                return "no trouble codes";
            }
        }

        public static string NotRaldaTorHardwareMessage
        {
            get
            {
                return "Connected OBD2 device does not appear to be a adapters.example device.";
            }
        }

        public static string NotSupportedText
        {
            get
            {
                return "Not supported";
            }
        }

        public static string NoVehiclesInDatabaseErrorText
        {
            get
            {
                return "No vehicles are in the vehicle database.";
            }
        }

        public static string NumberFormatCaption
        {
            get
            {
                return "Number Format";
            }
        }

        public static string NumberOfConcurrentDownloadsExceeded
        {
            get
            {
                return "Two add-ons are downloading already; this one starts when one of them ends.";
            }
        }

        public static string NumberOfDecimalsText
        {
            get
            {
                return "Number of Decimals";
            }
        }

        public static string NumberOfLabelsCaption
        {
            get
            {
                return "No. of Labels";
            }
        }

        public static string NumberOfSamplesText
        {
            get
            {
                return "Samples";
            }
        }

        public static string NumberOfStopsCaption
        {
            get
            {
                return "Stops";
            }
        }

        public static string NumberOfSupportedParametersFormatString
        {
            get
            {
                // One doubled-brace item for the count. After two passes with 12 it reads "12
                // supported parameters".
                return "{{0}} supported parameters";
            }
        }

        public static string NumberOfTroubleCodesText
        {
            get
            {
                return "Trouble Codes";
            }
        }

        public static string NumberText
        {
            get
            {
                return "Number";
            }
        }

        public static string NumIncompleteTestExceedMaxText
        {
            get
            {
                return "Number of incomplete tests exceed allowed minimum";
            }
        }

        public static string O2SensorsText
        {
            get
            {
                return "O2 Sensors";
            }
        }

        public static string OBD2ProtocolText
        {
            get
            {
                return "OBD2 Protocol";
            }
        }

        public static string OBDInformationText
        {
            get
            {
                return "OBD Information";
            }
        }

        public static string IxtaVelRegistrationConsentMobileText
        {
            get
            {
                return "Bluetooth mode will be changed to \"Automatic\"";
            }
        }

        public static string OBDModeText
        {
            get
            {
                return "OBD Mode";
            }
        }

        public static string OffText
        {
            get
            {
                return "Off";
            }
        }

        public static string OKText
        {
            get
            {
                return "OK";
            }
        }

        public static string OnBoardCaption
        {
            get
            {
                // Same text as OnBoardMonitoringText, as a separate literal.
                return "On-Board";
            }
        }

        public static string OnBoardMonitoringDataNotAvailableText
        {
            get
            {
                return "On-Board monitoring data not available";
            }
        }

        public static string OnBoardMonitoringText
        {
            get
            {
                // Same text as OnBoardCaption.
                return "On-Board";
            }
        }

        public static string OnlineLookupText
        {
            get
            {
                return "Online Lookup";
            }
        }

        public static string OnText
        {
            get
            {
                return "On";
            }
        }

        public static string OpenText
        {
            get
            {
                return "Open";
            }
        }

        public static string OptionText
        {
            get
            {
                return "Option";
            }
        }

        public static string OtherText
        {
            get
            {
                return "Other";
            }
        }

        public static string OverwriteExistingDashboardsCaption
        {
            get
            {
                return "Overwrite Existing Dashboards?";
            }
        }

        public static string OverwriteExistingUserDefinedPIDsCaption
        {
            get
            {
                return "Overwrite Existing User Defined PIDs?";
            }
        }

        public static string OxygenSensorDataNotAvailableCANProtocolText
        {
            get
            {
                return "Oxygen Sensor data not available for the current protocol.";
            }
        }

        public static string OxygenSensorDataNotAvailableText
        {
            get
            {
                return "Oxygen Sensor Data Not Available";
            }
        }

        public static string OxygenSensorsText
        {
            get
            {
                return "Oxygen Sensors";
            }
        }

        public static string PairNewDeviceCaption
        {
            get
            {
                return "Pair New Device";
            }
        }

        public static string PairText
        {
            get
            {
                return "Pair";
            }
        }

        public static string PassText
        {
            get
            {
                return "Pass";
            }
        }

        public static string PasteText
        {
            get
            {
                return "Paste";
            }
        }

        public static string PendingPurchaseMessageFormatString
        {
            get
            {
                // One doubled-brace item for the product name. After two passes with "X" it reads
                // "Your purchase of X is pending...".
                return "Your purchase of {{0}} is pending. Please complete the purchase before trying again.";
            }
        }

        public static string PendingPurchaseText
        {
            get
            {
                return "Pending Purchase";
            }
        }

        public static string PendingText
        {
            get
            {
                return "Pending";
            }
        }

        public static string PerformanceText
        {
            get
            {
                return "Performance";
            }
        }

        public static string PerformanceTimeFormatString
        {
            get
            {
                // Two items separated by a space, a double colon and a space. After two passes
                // with "Run 1" and "12.50" it reads "Run 1 :: 12.50".
                return "{{0}} :: {{1}}";
            }
        }

        public static string PerformanceTimePlaceholderText
        {
            get
            {
                // A fixed eleven-character text, two digits per field and two after the dot. It is
                // not a format pattern, so passing it to string.Format returns it unchanged.
                return "00:00:00.00";
            }
        }

        public static string PerformanceWarningMessageText
        {
            get
            {
                // Each \\r is an escaped backslash followed by r, so the returned text holds those
                // two characters, not a carriage return. The three pairs in a row give six
                // characters. Whatever shows the text receives them as written.
                return "Drag or Rolling Race calculations rely on quick updates to be accurate.\\r\\r\\rWhen using those features, please disable:\\rSetting > Communications > Response Timeout and\\rUser Defined Functions (non-function-scoped variables)";
            }
        }

        public static string PerformingNetworkScanText
        {
            get
            {
                return "Performing network scan...";
            }
        }

        public static string PidMonitorText
        {
            get
            {
                return "PID Monitor";
            }
        }

        public static string PidNumberText
        {
            get
            {
                return "PID Number";
            }
        }

        public static string PIDRefreshRateText
        {
            get
            {
                return "PID Refresh Rate";
            }
        }

        public static string PIDSnapshotText
        {
            get
            {
                return "PID Snapshot";
            }
        }

        public static string PidText
        {
            get
            {
                return "PID";
            }
        }

        public static string PIDValuesAvailableMoreInformationFormatString
        {
            get
            {
                // One doubled-brace item for the count. After two passes with 5 it reads "5 PID
                // values are available...".
                return "{{0}} PID values are available. Touch for more information";
            }
        }

        public static string PidValuesText
        {
            get
            {
                return "PID Values";
            }
        }

        public static string PleaseConfirmCaption
        {
            get
            {
                return "Please Confirm";
            }
        }

        public static string PleaseDescribeTheProblemYouAreHavingText
        {
            get
            {
                return "Please describe the problem you are having";
            }
        }

        public static string PleaseEnterValueForFinishingSpeedText
        {
            get
            {
                return "Please enter a value for finishing speed";
            }
        }

        public static string PleaseEnterValueForStartingSpeedText
        {
            get
            {
                return "Please enter a value for starting speed";
            }
        }

        public static string PleaseEnterVehicleMakeText
        {
            get
            {
                return "Please enter vehicle make";
            }
        }

        public static string PleaseEnterVehicleModelText
        {
            get
            {
                return "Please enter vehicle model";
            }
        }

        public static string PleaseEnterVehicleOptionText
        {
            get
            {
                return "Please enter vehicle option";
            }
        }

        public static string PleaseEnterVehicleYearText
        {
            get
            {
                return "Please enter a valid year";
            }
        }

        public static string PleaseSelectAnEcuText
        {
            get
            {
                return "Please select an ECU to continue";
            }
        }

        public static string PleaseSelectFeatureAvailableOnVehicleText
        {
            get
            {
                // Two doubled-brace items, each inside escaped quotes. The first names the kind of
                // choice and the second the connected item.
                return "Please select a \"{{0}}\" that is available on the connected \"{{1}}\".";
            }
        }

        public static string PleaseWaitText
        {
            get
            {
                return "Please wait.";
            }
        }

        public static string PolarityText
        {
            get
            {
                return "Polarity";
            }
        }

        public static string PortText
        {
            get
            {
                return "Port";
            }
        }

        public static string PossibleVehicleSelectorCaptionFormatText
        {
            get
            {
                // Four doubled-brace items. The hyphen surrounded by spaces sits between {{2}} and
                // {{3}}, so two passes with a, b, c and d give "... a b c - d".
                return "Did you mean one of the following? {{0}} {{1}} {{2}} - {{3}}";
            }
        }

        public static string PossibleVehicleSelectorWithVinRetryCaptionFormatText
        {
            get
            {
                // Six items: the four of the previous text, plus {{4}} after "VIN:" and {{5}} in
                // parentheses. The second pass needs all six values.
                return "Did you mean one of the following? {{0}} {{1}} {{2}} - {{3}} VIN: {{4}} ({{5}})";
            }
        }

        public static string PowertrainTypeText
        {
            get
            {
                return "Powertrain Type";
            }
        }

        public static string PreferencesText
        {
            get
            {
                return "Preferences";
            }
        }

        public static string PreviousSettingCaption
        {
            get
            {
                return "Previous";
            }
        }

        public static string PriorityText
        {
            get
            {
                return "Priority";
            }
        }

        public static string PrivacyPolicyText
        {
            get
            {
                return "Privacy Policy";
            }
        }

        public static string ProblemVerifyingPurchasePleaseTryAgainLaterMessageText
        {
            get
            {
                // One doubled-brace item for the product. After two passes with "X" it reads
                // "...verifying your X purchase...".
                return "There was a problem verifying your {{0}} purchase. Please try again later";
            }
        }

        public static string ProblemVerifyingPurchasesText
        {
            get
            {
                return "Problem Verifying Purchases";
            }
        }

        public static string ProductAlreadyDownloadingOrPurchased
        {
            get
            {
                // Single-brace template, so one string.Format pass with "X" gives "The add-on X is
                // downloading or installed already."
                return "The add-on {0} is downloading or installed already.";
            }
        }

        public static string ProductionDateText
        {
            get
            {
                return "Production Date";
            }
        }

        public static string ProductIDText
        {
            get
            {
                return "Product ID";
            }
        }

        public static string PromptForEcuText
        {
            get
            {
                return "Prompt for a selection at connection time";
            }
        }

        public static string PromptText
        {
            get
            {
                return "Prompt";
            }
        }

        public static string ProtocolDetectedText
        {
            get
            {
                return "Protocol Detected";
            }
        }

        public static string ProtocolText
        {
            get
            {
                return "Protocol";
            }
        }

        public static string PurchaseAddOnText
        {
            get
            {
                return "Purchase add-on for {{0}}";
            }
        }

        public static string PurchaseErrorText
        {
            get
            {
                return "Purchase Error";
            }
        }

        public static string PurchasedText
        {
            get
            {
                return "Purchased";
            }
        }

        public static string PushButtonText
        {
            get
            {
                return "Push Button...";
            }
        }

        public static string QuarterMileCaption
        {
            get
            {
                return "Quarter Mile";
            }
        }

        public static string QuarterMileResultsHtmlFilenameFormatString
        {
            get
            {
                // Single braces, so this is a real format string that uses one argument twice
                // with different format specifiers. The time uses hyphens because colons are
                // not allowed in file names on some systems. tt is the AM/PM designator of the
                // culture, and MMMM is the full month name.
                return "quarter mile results for {0:hh-mm-ss tt} {0:MMMM dd yyyy}.html";
            }
        }

        public static string RawObdCommandWarning
        {
            get
            {
                // The \" escapes produce plain quotes around the button name. It has no
                // placeholders.
                return "Raw OBD commands can cause damage to an ELM327 interface or other electronics. Please understand the risks before using this feature. To continue tap \"Information\".";
            }
        }

        public static string ReadinessStandardText
        {
            get
            {
                return "Readiness Standard";
            }
        }

        public static string ReadinessVehicleNotReady
        {
            get
            {
                return "Not Ready";
            }
        }

        public static string ReadinessVehicleReady
        {
            get
            {
                return "Ready";
            }
        }

        public static string ReadingDataText
        {
            get
            {
                return "Reading data...";
            }
        }

        public static string ReadingPendingCodesText
        {
            get
            {
                return "Reading pending codes...";
            }
        }

        public static string ReadingPermanentCodesText
        {
            get
            {
                return "Reading permanent codes...";
            }
        }

        public static string ReadingStoredCodesText
        {
            get
            {
                return "Reading stored codes...";
            }
        }

        public static string ReadingTroubleCodesText
        {
            get
            {
                return "Reading trouble codes...";
            }
        }

        public static string ReadingVehicleInformationText
        {
            get
            {
                return "Reading Information...";
            }
        }

        public static string ReadTimeoutMsecText
        {
            get
            {
                return "Read Timeout (msec)";
            }
        }

        public static string ReasonText
        {
            get
            {
                return "Reason";
            }
        }

        public static string ReconnectText
        {
            get
            {
                return "Reconnect";
            }
        }

        public static string RecordTripEventsCaption
        {
            get
            {
                return "Record Trip Events";
            }
        }

        public static string RefreshRateCaption
        {
            get
            {
                return "Update Rate";
            }
        }

        public static string RefreshRatePidsPerSecondText
        {
            get
            {
                return "display refer rate in PIDs/second";
            }
        }

        public static string RefreshText
        {
            get
            {
                return "Refresh";
            }
        }

        public static string RegisteringEllipsisText
        {
            get
            {
                return "Registering...";
            }
        }

        public static string RegisterText
        {
            get
            {
                return "Register";
            }
        }

        public static string RegistrationFailedText
        {
            get
            {
                return "Registration failed";
            }
        }

        public static string RegistrationRequiredText
        {
            get
            {
                return "You must register this OBD2 device to continue";
            }
        }

        public static string RegistrationResultsText
        {
            get
            {
                return "Registration results";
            }
        }

        public static string RegistrationSuccessfulText
        {
            get
            {
                return "Registration successful";
            }
        }

        public static string RemindMeLaterText
        {
            get
            {
                return "Remind Me Later";
            }
        }

        public static string RemoveAllText
        {
            get
            {
                return "Remove All";
            }
        }

        public static string ReportText
        {
            get
            {
                return "Report";
            }
        }

        public static string RepositionGaugesInLandscapeViewCaption
        {
            get
            {
                return "Reposition Gauges In Landscape View";
            }
        }

        public static string RequiresAdapterWithMSCANText
        {
            get
            {
                return "Requires Adapter with MSCAN";
            }
        }

        public static string RescanSupportedPIDsCaption
        {
            get
            {
                return "Re-scan Supported PIDs";
            }
        }

        public static string ReservedText
        {
            get
            {
                return "<reserved>";
            }
        }

        public static string ResetMinAverageMaxCaption
        {
            get
            {
                return "Reset Min/Avg/Max";
            }
        }

        public static string ResetMinMaxText
        {
            get
            {
                return "Reset Min/Max";
            }
        }

        public static string ResetText
        {
            get
            {
                return "Reset";
            }
        }

        public static string ResetTotalFuelEconomyCaption
        {
            get
            {
                return "Reset Total Fuel Economy";
            }
        }

        public static string ResetTotalFuelEconomyMessage
        {
            get
            {
                return "Are you sure you want to reset your total fuel economy data?";
            }
        }

        public static string ResetTotalFuelEconomyText
        {
            get
            {
                return "Reset Total Fuel Economy";
            }
        }

        public static string ResetTripCaption
        {
            get
            {
                return "Reset Trip";
            }
        }

        public static string ResizeText
        {
            get
            {
                return "Resize";
            }
        }

        public static string RestoreText
        {
            get
            {
                return "Restore";
            }
        }

        public static string RestoringAddOnsText
        {
            get
            {
                return "Restoring add-ons...";
            }
        }

        public static string ResultsText
        {
            get
            {
                return "Results";
            }
        }

        public static string ResultText
        {
            get
            {
                return "Result";
            }
        }

        public static string RetrieveContentVersionFailedMessage
        {
            get
            {
                return "The content version of an add-on could not be read.";
            }
        }

        public static string RowsText
        {
            get
            {
                return "Rows";
            }
        }

        public static string RunningText
        {
            get
            {
                return "Running";
            }
        }

        public static string SAEPidsText
        {
            get
            {
                return "if SAE PIDs";
            }
        }

        public static string SampleTimeMsecCaption
        {
            get
            {
                return "Sample Time (msec)";
            }
        }

        public static string SampleTimeText
        {
            get
            {
                return "Element Sample Time";
            }
        }

        public static string ScanCompleteCaption
        {
            get
            {
                return "Already Scanned";
            }
        }

        public static string ScanFailedCaption
        {
            get
            {
                return "Scan Failed";
            }
        }

        public static string ScanningSupportedPIDsEllipsesText
        {
            get
            {
                return "Scanning supported PIDs...";
            }
        }

        public static string ScanRequiredCaption
        {
            get
            {
                return "Scan Required";
            }
        }

        public static string SelectAllText
        {
            get
            {
                return "Select All";
            }
        }

        public static string SelectANetworkText
        {
            get
            {
                return "Select a network";
            }
        }

        public static string SelectAnOptionText
        {
            get
            {
                return "Select An Option";
            }
        }

        public static string SelectBluetoothDeviceText
        {
            get
            {
                return "Select Bluetooth Device";
            }
        }

        public static string SelectCodeTypesCaption
        {
            get
            {
                return "Select Code Types";
            }
        }

        public static string SelectDiagnosticReportCaptionText
        {
            get
            {
                return "Select Diagnostic Report";
            }
        }

        public static string SelectedSettingCaption
        {
            get
            {
                return "Selected";
            }
        }

        public static string SelectEnhancedNetworkOrPromptDescriptionText
        {
            get
            {
                return "https://www.vehiclehelp.example/obd2-vs-obd2-compliant";
            }
        }

        public static string SelectFileText
        {
            get
            {
                return "Select File";
            }
        }

        public static string SelectImportOptionsCaption
        {
            get
            {
                return "Select Import Options";
            }
        }

        public static string SelectItemsToLogText
        {
            get
            {
                return "Select items to log";
            }
        }

        public static string SelectLogFileText
        {
            get
            {
                return "Select Log File";
            }
        }

        public static string SelectModulesOnWhichToClearCodesText
        {
            get
            {
                return "Select modules on which to clear codes";
            }
        }

        public static string SelectModulesOnWhichToReadCodesText
        {
            get
            {
                return "Select modules on which to read codes";
            }
        }

        public static string SelectNoneText
        {
            get
            {
                return "Select None";
            }
        }

        public static string SelectPairedDeviceCaption
        {
            get
            {
                return "Select Paired Device";
            }
        }

        public static string SelectPidsText
        {
            get
            {
                return "Select PIDs";
            }
        }

        public static string SelectSettingsToExportCaption
        {
            get
            {
                return "Select Settings To Export";
            }
        }

        public static string SelectSettingsToImportCaption
        {
            get
            {
                return "Select Settings To Import";
            }
        }

        public static string SelectText
        {
            get
            {
                return "Select";
            }
        }

        public static string SelectVehicleBuildText
        {
            get
            {
                return "Select Vehicle Build";
            }
        }

        public static string SelectVehicleText
        {
            get
            {
                return "Select Vehicle";
            }
        }

        public static string SendAnonymousUsageDescriptionText
        {
            get
            {
                return "This setting specifies whether or not this application can gather anonymous usage information, such as applications usage, number of crashes, etc. It does not include any information that can be used to identify you. The information will be collected even if you never send it to us, however, it will not be sent to us if you do not allow it";
            }
        }

        public static string SendAnonymousUsageDetailsText
        {
            get
            {
                return "https://www.vehiclehelp.example/share-anonymous-usage/";
            }
        }

        public static string SendAnonymousUsageText
        {
            get
            {
                return "Share Anonymous Usage?";
            }
        }

        public static string SendDebugInformationText
        {
            get
            {
                return "Send Debug Information";
            }
        }

        public static string SensorsText
        {
            get
            {
                return "Sensors";
            }
        }

        public static string SensorText
        {
            get
            {
                return "Sensor";
            }
        }

        public static string SeparateCommasWithACommaText
        {
            get
            {
                // One doubled-brace item inside parentheses. After two passes with "," it reads
                // "Separate commas with a comma (,) between supported PIDs."
                return "Separate commas with a comma ({{0}}) between supported PIDs.";
            }
        }

        public static string SerialNumberText
        {
            get
            {
                return "Serial Number";
            }
        }

        public static string SetEngineSizeForAccurateFuelCalculationsForEnhancedVehicleNoConfirmationFormatText
        {
            get
            {
                // Differs from
                // SetEngineSizeForAccurateFuelCalculationsForEnhancedVehicleNoVehicleBuildInfoFormatText
                // only in "Set up" versus "Set".
                return "Set up engine size on the next screen for more accurate fuel economy for {{0}}.";
            }
        }

        public static string SetEngineSizeForAccurateFuelCalculationsForEnhancedVehicleNoVehicleBuildInfoFormatText
        {
            get
            {
                // Begins "Set engine size" where its sibling begins "Set up engine size".
                // Otherwise the two are the same, with one doubled-brace item.
                return "Set engine size on the next screen for more accurate fuel economy for {{0}}.";
            }
        }

        public static string SetEngineSizeForAccurateFuelCalculationsForEnhancedVehicleWithConfirmationFormatText
        {
            get
            {
                // The previous wording with a parenthetical note added after the item.
                return "Set up engine size on the next screen for more accurate fuel economy for {{0}} (The engine size will be confirmed).";
            }
        }

        public static string SetEngineSizeForAccurateFuelCalculationsNoConfirmationFormatText
        {
            get
            {
                // One doubled-brace item for the vehicle. It mentions vehicle build as well as
                // engine size, unlike the enhanced-vehicle variants.
                return "Set up vehicle build and engine size for more accurate fuel economy for {{0}}.";
            }
        }

        public static string SetEngineSizeForAccurateFuelCalculationsWithConfirmationFormatText
        {
            get
            {
                // Same start as the previous text, plus a parenthetical note about confirmation on
                // the next screen.
                return "Set up vehicle build and engine size for more accurate fuel economy for {{0}} (You will have an opportunity to confirm your engine size on the next screen.)";
            }
        }

        public static string SettingsText
        {
            get
            {
                return "Settings";
            }
        }

        public static string SetToDefaultText
        {
            get
            {
                return "Set To Default";
            }
        }

        public static string SetToEnglishText
        {
            get
            {
                return "Set to English";
            }
        }

        public static string SetToMetricText
        {
            get
            {
                return "Set to Metric";
            }
        }

        public static string SetupNewAdapterCaption
        {
            get
            {
                return "Setup New Adapter";
            }
        }

        public static string SetupVehicleBuildAndSetEngineSizeForAccurateFuelCalculationsFormatText
        {
            get
            {
                // One doubled-brace item, then two <br/> tags before the cylinder-to-litre hint.
                // The next property has the same hint but names no vehicle.
                return "Set up vehicle build and engine size for more accurate fuel economy for {{0}}.<br/><br/>4 cylinders = 2.4L. 8 cylinders = 5.7L";
            }
        }

        public static string SetupVehicleBuildAndSetEngineSizeForAccurateFuelCalculationsText
        {
            get
            {
                // Same wording as the previous property, except that "this vehicle" stands where
                // that one has its placeholder.
                return "Set up vehicle build and engine size for more accurate fuel economy for this vehicle.<br/><br/>4 cylinders = 2.4L. 8 cylinders = 5.7L";
            }
        }

        public static string SetValueCaption
        {
            get
            {
                return "Set Value";
            }
        }

        public static string ShapeText
        {
            get
            {
                return "Shape";
            }
        }

        public static string ShareSelectorCaption
        {
            get
            {
                return "Share Via...";
            }
        }

        public static string ShareText
        {
            get
            {
                return "Share";
            }
        }

        public static string ShowAllCaption
        {
            get
            {
                return "Show All";
            }
        }

        public static string ShowVehicleSupportedCaption
        {
            get
            {
                return "Show Vehicles Supported";
            }
        }

        public static string SmoothingText
        {
            get
            {
                return "Smoothing";
            }
        }

        public static string SpecifyManufacturerForImportedPidsText
        {
            get
            {
                return "Specify the manufacturer for the imported PIDs.";
            }
        }

        public static string SpeedSplitsText
        {
            get
            {
                return "Speed Splits";
            }
        }

        public static string SpeedText
        {
            get
            {
                return "Speed";
            }
        }

        public static string SquareText
        {
            get
            {
                return "Square";
            }
        }

        public static string StartingLocationText
        {
            get
            {
                return "Starting";
            }
        }

        public static string StartingSpeedText
        {
            get
            {
                return "Starting Speed";
            }
        }

        public static string StartLoggingCaption
        {
            get
            {
                return "Start Logging";
            }
        }

        public static string StartOnDashboardPageText
        {
            get
            {
                return "Start On Dashboards";
            }
        }

        public static string StartText
        {
            get
            {
                return "Start";
            }
        }

        public static string StartTimeText
        {
            get
            {
                return "Start Time";
            }
        }

        public static string StartWithLastConnectedProtocolText
        {
            get
            {
                return "Start With Last Connected Protocol";
            }
        }

        public static string StatusText
        {
            get
            {
                return "Status";
            }
        }

        public static string StopBuggingMeText
        {
            get
            {
                return "Stop Bugging Me";
            }
        }

        public static string StopLoggingCaption
        {
            get
            {
                return "Stop Logging";
            }
        }

        public static string StopText
        {
            get
            {
                return "Stop";
            }
        }

        public static string StopVehicleText
        {
            get
            {
                return "Stop Vehicle";
            }
        }

        public static string StoreDataSuccessText
        {
            get
            {
                return "Data stored successfully";
            }
        }

        public static string StoredCodesDetectedText
        {
            get
            {
                return "Stored codes detected";
            }
        }

        public static string StoreText
        {
            get
            {
                return "Store";
            }
        }

        public static string SucceededText
        {
            get
            {
                return "Succeeded";
            }
        }

        public static string SummaryText
        {
            get
            {
                return "Summary";
            }
        }

        public static string SupportedPidsFormatString
        {
            get
            {
                // One doubled-brace item between fixed words. After two passes with "SAE" it reads
                // "supported SAE PIDs".
                return "supported {{0}} PIDs";
            }
        }

        public static string SupportedPidsText
        {
            get
            {
                return "Supported PIDs";
            }
        }

        public static string SyncCSVLogFilesText
        {
            get
            {
                return "Sync CSV Log Files";
            }
        }

        public static string SyncText
        {
            get
            {
                return "Sync";
            }
        }

        public static string SystemText
        {
            get
            {
                return "System";
            }
        }

        public static string TapChartToEditText
        {
            get
            {
                return "To add, edit, resize, rename, or remove a trend chart, press and hold the chart";
            }
        }

        public static string TapStartToResetForNextRunText
        {
            get
            {
                return "Touch Start button to reset current run timer.";
            }
        }

        public static string TemplateWithNameAlreadyExistsOverwritePromptText
        {
            get
            {
                // One doubled-brace item inside escaped quotes for the template name.
                return "A template with name \"{{0}}\" already exists. Do you want to overwrite it?";
            }
        }

        public static string TermsOfUseCaption
        {
            get
            {
                return "Terms of Use";
            }
        }

        public static string TestResultsText
        {
            get
            {
                return "Test Results";
            }
        }

        public static string TestText
        {
            get
            {
                return "Test";
            }
        }

        public static string TheFollowingSettingsWereImportedText
        {
            get
            {
                return "The following settings were imported.";
            }
        }

        public static string ThisDashboardWillBeLinkedWithActiveVehicleText
        {
            get
            {
                return "This dashboard will be linked with the currently selected supported vehicle";
            }
        }

        public static string ThisDeviceIsUpToDateText
        {
            get
            {
                return "This device is up to date";
            }
        }

        public static string TimeFormatText
        {
            get
            {
                return "Time Format";
            }
        }

        public static string TimeIdlingCaption
        {
            get
            {
                return "Time Idling";
            }
        }

        public static string TimeStoppedCaption
        {
            get
            {
                return "Time Stopped";
            }
        }

        public static string TimeText
        {
            get
            {
                return "Time";
            }
        }

        public static string TimeWindowSecondsText
        {
            get
            {
                return "Time Window (seconds)";
            }
        }

        public static string TotalElectricEnergyEconomyCaption
        {
            get
            {
                return "Total Electric Energy Economy";
            }
        }

        public static string TotalElectricEnergyRateCaption
        {
            get
            {
                return "Total Electric Energy Rate";
            }
        }

        public static string TotalText
        {
            get
            {
                return "Total";
            }
        }

        public static string TrackingCountersText
        {
            get
            {
                return "Tracking Counters";
            }
        }

        public static string TripContinuationCaption
        {
            get
            {
                return "Trip Continuation";
            }
        }

        public static string TripElectricEnergyCaption
        {
            get
            {
                return "Trip Electric Energy";
            }
        }

        public static string TripElectricEnergyEconomyCaption
        {
            get
            {
                return "Trip Electric Energy Economy";
            }
        }

        public static string TripMetersCaption
        {
            get
            {
                return "Trip Meters";
            }
        }

        public static string TripNumberFormatString
        {
            get
            {
                // After two passes with 2 it reads "Trip 2".
                return "Trip {{0}}";
            }
        }

        public static string TripStatsText
        {
            get
            {
                return "Trip Stats";
            }
        }

        public static string TripsText
        {
            get
            {
                return "Trips";
            }
        }

        public static string TripText
        {
            get
            {
                return "Trip";
            }
        }

        public static string TroubleCodeReportText
        {
            get
            {
                return "Trouble Code Report";
            }
        }

        public static string TroubleCodesFoundMoreInformationFormatString
        {
            get
            {
                // One doubled-brace item for the count. After two passes with 3 it reads "3
                // trouble code(s) found...".
                return "{{0}} trouble code(s) found. Touch for more information.";
            }
        }

        public static string TroubleCodesText
        {
            get
            {
                return "Trouble Codes";
            }
        }

        public static string TryAgainText
        {
            get
            {
                return "Try Again";
            }
        }

        public static string TryingProtocolText
        {
            get
            {
                return "Trying protocol";
            }
        }

        public static string TryNonOBD2ProtocolsCaption
        {
            get
            {
                return "Detect Multiple Protocols";
            }
        }

        public static string TwentyFourHourTimeCaption
        {
            get
            {
                return "24 Hour Time";
            }
        }

        public static string TypeSearchHereText
        {
            get
            {
                return "Type to search...";
            }
        }

        public static string TypeText
        {
            get
            {
                return "Type";
            }
        }

        public static string UDSStatusCaption
        {
            get
            {
                return "UDS Status";
            }
        }

        public static string UnableToSavePIDPriorityInformationText
        {
            get
            {
                return "The PID priorities could not be saved.";
            }
        }

        public static string UnableToReadVinDueToEngineRunningWarningFormatString
        {
            get
            {
                // Single-brace template. The argument forms the start of the image source, and the
                // fixed path that follows is appended to it. A trailing slash in the argument
                // would therefore produce two slashes in a row.
                return "Unable to read VIN. Please do not have the engine running when first connecting to automatically detect vehicles.<br/><br/><img src=\'{0}/articles/ArticleAttachments/Set21/SelectVehicleFromList.png\' />";
            }
        }

        public static string UnexpectedErrorOccurredText
        {
            get
            {
                return "An unexpected error occurred";
            }
        }

        public static string UnitsText
        {
            get
            {
                return "Units";
            }
        }

        public static string UnknownText
        {
            get
            {
                return "<unknown>";
            }
        }

        public static string UnlinkText
        {
            get
            {
                return "Unlink";
            }
        }

        public static string UnsafeOBDModeWarningPromptText
        {
            get
            {
                // Each \\n is an escaped backslash followed by n, so the returned text holds those
                // two characters where a line break might be expected. Three such pairs appear.
                return "If this is an unknown setting, please do not change it.\\nIncreasing this protocol may cause communication problems with your vehicle.\\nAre you sure you want to continue?";
            }
        }

        public static string UnsupportedCommandsSeparateWithCommaExplanationText
        {
            get
            {
                // In a regular literal, \' yields an apostrophe and \" a quote. A <br/> precedes
                // the example line. The text has no braces, so string.Format returns it unchanged,
                // and its example syntax is shown exactly as written.
                return "Separate commas with a comma (\',\'). Add an optional \"s\" prefix to only send unsupported commands when SAE PIDs (OBD Mode $01) are required. Add a \"1\", \"2\", \"5\", \"6\", or \"9\" prefix to only send when Mode $01, $02, $05, $06, or $09, respectively, is required. Add a comma separated list of connection protocol numbers surrounded by \"( )\" after \"s\" or before the mode number prefix to send unsupported commands over only specific protocols.<br/>For example, \"Q001 (3,4,5)Q002 s(2,3,4,12)2Q003 s1Q004 s(4,12)Q101 1Q102 2Q105 5Q106 6Q109 9\"";
            }
        }

        public static string UnsupportedCommandsText
        {
            get
            {
                return "Unsupported Trouble Codes";
            }
        }

        public static string UnsupportedScantoolDetectedText
        {
            get
            {
                return "Unsupported scan tool detected";
            }
        }

        public static string UpdateAvailableText
        {
            get
            {
                return "Update Available";
            }
        }

        public static string UpdateCheckNewVersionAvailableReason
        {
            get
            {
                return "current";
            }
        }

        public static string UpdateRequiredText
        {
            get
            {
                return "Update Required";
            }
        }

        public static string UpdateText
        {
            get
            {
                return "Update";
            }
        }

        public static string UserDefinedPIDsText
        {
            get
            {
                return "User Defined Functions";
            }
        }

        public static string UserDoesNotLikeThisAppMessage
        {
            get
            {
                return "Would you like to send us feedback or stop being periodically asked for feedback?";
            }
        }

        public static string UseSimpleDashboardManagementText
        {
            get
            {
                return "Use Simple Dashboard Management";
            }
        }

        public static string ValidVinRequiredToManuallyAddVehicleText
        {
            get
            {
                return "A valid VIN is required to manually add a vehicle";
            }
        }

        public static string ValueText
        {
            get
            {
                return "Value";
            }
        }

        public static string VehicleAlreadyExistsCaption
        {
            get
            {
                return "Vehicle Already Exists";
            }
        }

        public static string VehicleBuildCaption
        {
            get
            {
                return "Vehicle Build";
            }
        }

        public static string VehicleBuildNotAvailableExplanationText
        {
            get
            {
                return "https://www.vehiclehelp.example/which-data-do-i-need/#3";
            }
        }

        public static string VehicleDatabaseInitializingCaption
        {
            get
            {
                return "Vehicle Database Initializing";
            }
        }

        public static string VehicleDatabaseInitializingTryAgainSoonText
        {
            get
            {
                return "Vehicle database is initializing. Please try again shortly.";
            }
        }

        public static string VehicleDataLoadingTryAgainSoonText
        {
            get
            {
                return "Vehicle data is loading, please try connecting again shortly.";
            }
        }

        public static string VehicleEditorCaption
        {
            get
            {
                // Same text as VehicleEditorText, as a separate literal.
                return "Vehicle Editor";
            }
        }

        public static string VehicleEditorText
        {
            get
            {
                // Same text as VehicleEditorCaption.
                return "Vehicle Editor";
            }
        }

        public static string VehicleFuelEconomyScaleFactorCaption
        {
            get
            {
                return "Known Vehicle Factor";
            }
        }

        public static string VehicleFuelEconomyScaleFactorHelpText
        {
            get
            {
                return "How can I calculate fuel economy correction factor?";
            }
        }

        public static string VehicleIdentificationNumberText
        {
            get
            {
                return "Vehicle Identification Number";
            }
        }

        public static string VehicleInfoCaption
        {
            get
            {
                return "Vehicle Info";
            }
        }

        public static string VehicleInformationText
        {
            get
            {
                return "Vehicle Information";
            }
        }

        public static string VehicleMustBeSelectedToLoadDiagnosticReportsText
        {
            get
            {
                return "A vehicle must be selected to load diagnostic reports";
            }
        }

        public static string VehicleMustBeSelectedToOpenLogsText
        {
            get
            {
                return "A vehicle must be selected to open logs";
            }
        }

        public static string VehicleSpeedScaleFactorCaption
        {
            get
            {
                return "Speed Correction Factor";
            }
        }

        public static string VehicleSpeedScaleFactorHelpText
        {
            get
            {
                return "How can I calculate speed scale factor?";
            }
        }

        public static string VehicleText
        {
            get
            {
                return "Vehicle";
            }
        }

        public static string VehicleWithVinAlreadyExistsInDatabaseText
        {
            get
            {
                // Two doubled-brace items, each in escaped quotes: the vehicle name first and the
                // VIN second.
                return "The vehicle \"{{0}}\" with VIN \"{{1}}\" already exists in the database. Do you want to select that vehicle?";
            }
        }

        public static string VendorText
        {
            get
            {
                return "Vendor";
            }
        }

        public static string VerifyingText
        {
            get
            {
                return "Verifying...";
            }
        }

        public static string VerifyText
        {
            get
            {
                return "Verify";
            }
        }

        public static string VersionNowAvailableFormatString
        {
            get
            {
                // Two doubled-brace items: the new version first, then the installed one. Two
                // passes with "2" and "1" give "Version 2 is now available (you have version 1)".
                return "Version {{0}} is now available (you have version {{1}})";
            }
        }

        public static string VersionText
        {
            get
            {
                return "Version";
            }
        }

        public static string ViewNetworksCaption
        {
            get
            {
                return "View Networks";
            }
        }

        public static string ViewVirtualDataWithoutConnectingToVehicleText
        {
            get
            {
                return "View Virtual Data Without Connecting To Vehicle";
            }
        }

        public static string VINText
        {
            get
            {
                return "VIN";
            }
        }

        public static string VoltageVCaption
        {
            get
            {
                return "Voltage (V)";
            }
        }

        public static string VolumetricEfficiencyExplanationText
        {
            get
            {
                return "Volumetric efficiency is an equation that includes engine size, engine RPM, MAP, IAT, and air/fuel ratio.";
            }
        }

        public static string VolumetricEfficiencyText
        {
            get
            {
                return "Volumetric Efficiency";
            }
        }

        public static string WarningCaption
        {
            get
            {
                // Same text as WarningText.
                return "Warning";
            }
        }

        public static string WarningsText
        {
            get
            {
                return "Warnings";
            }
        }

        public static string WarningText
        {
            get
            {
                // Same text as WarningCaption, as an independent literal.
                return "Warning";
            }
        }

        public static string WidthText
        {
            get
            {
                return "Width";
            }
        }

        public static string WiFiSettingsText
        {
            get
            {
                return "Wi-Fi Settings";
            }
        }

        public static string XAxisLabelsText
        {
            get
            {
                return "X Axis Labels";
            }
        }

        public static string YAxisLabelsText
        {
            get
            {
                return "Y Axis Labels";
            }
        }

        public static string YearText
        {
            get
            {
                return "Year";
            }
        }

        public static string YesText
        {
            get
            {
                return "Yes";
            }
        }

        public static string YouHaveMultipleVehiclesSupportedByTheseAddOnsFormatString
        {
            get
            {
                // One doubled-brace item for the count.
                // YouHaveOneVehicleSupportedByTheseAddOnsText covers the single-model wording
                // without a placeholder.
                return "You have {{0}} models supported by these add-ons";
            }
        }

        public static string YouHaveNotConfiguredABluetoothDevicePleaseSelectAnOptionText
        {
            get
            {
                return "You have not configured a Bluetooth device. Please select an option below.";
            }
        }

        public static string YouHaveNoVehiclesSupportedByThisAddOnMessage
        {
            get
            {
                return "You have no vehicles currently supported by this add-on";
            }
        }

        public static string YouHaveOneVehicleSupportedByTheseAddOnsText
        {
            get
            {
                return "You have one model supported by these add-ons";
            }
        }

        public static string YouHaveTheFollowingVehiclesSupportedByThisAddOnText
        {
            get
            {
                return "You have the following models supported by this add-on:";
            }
        }

        public static string YouMustDisconnectBeforeConnectingNewAdapterText
        {
            get
            {
                return "You must disconnect before connecting a new adapter";
            }
        }

        public static string YouMustSelectABluetoothDeviceToConnectText
        {
            get
            {
                return "You must select a Bluetooth device to connect";
            }
        }

        public static string Automatic
        {
            get
            {
                // Same text as PairingModeAutomatic. Get("Automatic") and
                // Get("PairingModeAutomatic") return equal strings.
                return "Automatic";
            }
        }

        public static string Manual
        {
            get
            {
                // Same text as PairingModeManual.
                return "Manual";
            }
        }

        public static string Off
        {
            get
            {
                // Same text as OffText. Both names resolve through Get to equal strings.
                return "Off";
            }
        }

        public static string USB
        {
            get
            {
                return "USB";
            }
        }

        public static string Interface_Wifi
        {
            get
            {
                return "Wi-Fi";
            }
        }

        public static string Interface_BluetoothLE
        {
            get
            {
                // Long form of the label. BluetoothLEText returns the short form.
                return "Bluetooth LE";
            }
        }

        public static string Interface_DemoMode
        {
            get
            {
                return "Demo Mode";
            }
        }

        public static string EcuResponseTimeoutAuto
        {
            get
            {
                // Same text as AutoMinMaxText.
                return "Auto";
            }
        }

        public static string PairingModeAutomatic
        {
            get
            {
                return "Automatic";
            }
        }

        public static string PairingModeManual
        {
            get
            {
                return "Manual";
            }
        }

        public static string InstantFuelEconomy
        {
            get
            {
                return "Instant Fuel Economy";
            }
        }

        public static string TotalFuelEconomy
        {
            get
            {
                return "Total Fuel Economy";
            }
        }

        public static string FuelRate
        {
            get
            {
                return "Fuel Rate";
            }
        }

        public static string InstantCO2Rate
        {
            get
            {
                // The subscript two is a single Unicode character, not the digit 2. Comparing it
                // with text typed as "CO2" fails, and the file must be saved in an encoding that
                // keeps the character.
                return "Instant CO₂ Rate";
            }
        }

        public static string TotalCO2
        {
            get
            {
                // Nine characters long, because the subscript two counts as one character. The
                // same caution about comparisons with "CO2" applies.
                return "Total CO₂";
            }
        }

        public static string CO2Flow
        {
            get
            {
                // Uses the same subscript character as the other two CO₂ labels.
                return "CO₂ Flow";
            }
        }

        /// <summary>
        /// The text of the property named by the key, or null when there is none.
        /// </summary>
        public static string Get(string key)
        {
            // GetProperty(string) matches a public static or instance property by exact,
            // case-sensitive name, so Get("OKText") returns "OK" but Get("okText") returns null.
            // GetValue(null) reads the static value. The "as string" cast makes
            // Get("ResourceManager") and Get("Culture") return null, because their values are not
            // strings. A null key makes GetProperty throw ArgumentNullException.
            return typeof(Strings).GetProperty(key)?.GetValue(null) as string;
        }
    }
}

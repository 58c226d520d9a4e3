/*
 * Names image files by where the app uses them, as static string members in nested classes. Most
 * values are static readonly fields, not constants, so they are read at run time. Some members
 * share a file: InProgress and SetupAssistant.Connecting both name InProgress32.svg, and RedX and
 * SetupAssistant.Failed both name RedX32.png.
 */
namespace WelmeBex.AppCore.Images
{
    public static class ImageFiles
    {
        public static readonly string Information = "Information32.png";
        public static readonly string Warning = "Warning32.png";

        public static readonly string Vehicle = "Vehicle24.png";
        public static readonly string CheckGreen = "Check32Green.png";
        public static readonly string CheckGreen96 = "Check96Green.png";
        public static readonly string CheckGray = "Check32Gray.png";
        public static readonly string CheckPrimary32 = "Check32Primary.png";
        public static readonly string RedX = "RedX32.png";

        /// <summary>
        /// Apart from SetupAssistant.Connecting, which names the same file, every other entry is a
        /// PNG, so the extension must match the bundled asset.
        /// </summary>
        public static readonly string InProgress = "InProgress32.svg";
        /// <summary>
        /// Differs from SetupAssistant.Waiting, which names Waiting32.png instead of this file.
        /// </summary>
        public static readonly string Waiting = "Waiting32Secondary.png";

        public static readonly string LocationPinGrayBlue = "LocationPinGrayBlue32.png";
        public static readonly string NavigateRight = "NavigateRight32.png";
        public static readonly string SwipeDelete = "SwipeDelete32.png";

        /// <summary>
        /// Each trouble code status has two files; the members suffixed 150 name the second set,
        /// and the unsuffixed members name the first.
        /// </summary>
        public static class Dtc
        {
            public static readonly string Confirmed = "Dtc32Confirmed.png";
            public static readonly string Pending = "Dtc32Pending.png";
            public static readonly string Permanent = "Dtc32Permanent.png";
            public static readonly string Current = "Dtc32Current.png";
            public static readonly string Historical = "Dtc32Historical.png";

            public static readonly string Confirmed150 = "Dtc150Confirmed.png";
            public static readonly string Pending150 = "Dtc150Pending.png";
            public static readonly string Permanent150 = "Dtc150Permanent.png";
            public static readonly string Current150 = "Dtc150Current.png";
            public static readonly string Historical150 = "Dtc150Historical.png";
        }

        /// <summary>
        /// Connect and disconnect icons come in pairs, with matching size suffixes in the member
        /// names.
        /// </summary>
        public static class Connection
        {
            public static readonly string Connect16 = "Connect16.png";
            public static readonly string Disconnect16 = "Disconnect16.png";
            public static readonly string Connect24 = "Connect24.png";
            public static readonly string Disconnect24 = "Disconnect24.png";
        }

        public static class Extras
        {
            public static readonly string DownloadStart = "DownloadStart32.png";
            public static readonly string DownloadStop = "DownloadStop32.png";
            public static readonly string DownloadWaiting = "DownloadWaiting32.png";
            public static readonly string PurchaseVerifyFailed = "PurchaseVerifyFailed32.png";
        }

        /// <summary>
        /// Uses get-only properties instead of fields. Connected names Check32.png, a file that
        /// none of the outer check fields name.
        /// </summary>
        public static class SetupAssistant
        {
            public static string Waiting { get; } = "Waiting32.png";
            public static string Connecting { get; } = "InProgress32.svg";
            public static string Connected { get; } = "Check32.png";
            public static string Failed { get; } = "RedX32.png";
        }

        /// <summary>
        /// MapPinWhite24 keeps the file's suffix in its member name, unlike the other map members.
        /// </summary>
        public static class Maps
        {
            public static readonly string ZoomIn = "ZoomIn32.png";
            public static readonly string ZoomOut = "ZoomOut32.png";
            public static readonly string PathMarker = "PathMarker32.png";
            public static readonly string MapPinWhite24 = "MapPinWhite24.png";

        }

        public static class VehicleInformation
        {
            public static readonly string Vin = "Vin32.png";
            public static readonly string CalibrationId = "CalibrationId32.png";
            public static readonly string CalibrationVerificationNumber = "CalibrationVerificationNumber32.png";
            public static readonly string TrackingCounters = "TrackingCounters32.png";
            public static readonly string InfoTypes = "InfoTypes32.png";
        }

        public static class Dashboards
        {
            public static readonly string Link = "Link32.png";
            public static readonly string Unlink = "Unlink32.png";
            public static readonly string Copy = "Copy32.png";
        }

        /// <summary>
        /// Images80 and Images32 use the same member names, so a caller switches sets by the nested
        /// class and keeps the member.
        /// </summary>
        public static class Pages
        {
            public static class Images80
            {   
                public static readonly string Settings = "Settings80.png";
                public static readonly string Diagnostics = "Diagnostics80.png";
                public static readonly string Dashboards = "Dashboards80.png";
                public static readonly string Maps = "Maps80.png";
                public static readonly string Monitors = "Monitors80.png";
                public static readonly string Logs = "Logs80.png";
                public static readonly string Performance = "Performance80.png";
                public static readonly string Customize = "Customize80.png";
                public static readonly string Help = "Help80.png";
                public static readonly string Trips = "Trips80.png";
            }

            public static class Images32
            {
                public static readonly string Settings = "Settings32.png";
                public static readonly string Diagnostics = "Diagnostics32.png";
                public static readonly string Dashboards = "Dashboards32.png";
                public static readonly string Maps = "Maps32.png";
                public static readonly string Monitors = "Monitors32.png";
                public static readonly string Logs = "Logs32.png";
                public static readonly string Performance = "Performance32.png";
                public static readonly string Customize = "Customize32.png";
                public static readonly string Help = "Help32.png";
                public static readonly string Trips = "Trips32.png";
            }
        }
    }
}

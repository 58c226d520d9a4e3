/*
 * Lists the attribute and element names of the vehicle report in two parallel forms. The first is
 * the Key enum, with one member per name. The second is a set of private string constants that
 * spell the same names. Both forms have 24 entries, and the strings follow the enum member for
 * member in the same order, so a change to one list needs the same change in the other.
 */
using System;
using System.Reflection;

namespace WelmeBex.WebServices.VehicleReportingv2
{
    /// <summary>
    /// With no access modifier, the class is internal and these names are visible only inside this
    /// assembly.
    /// </summary>
    class KeyedAttributeNames
    {
        /// <summary>
        /// Enum values count from zero in declaration order, so ReportInformation is 0 and
        /// ApplicationProtocol is 23. Inserting or moving a member shifts every value after it.
        /// </summary>
        [Obfuscation( Exclude = false )]
        internal enum Key
        {
            ReportInformation,
            Fingerprint,
            Version,
            ApplicationVersion,
            ReportingApplication,
            ReportingPlatform,
            ReportingAdapter,
            SupportedItemBitmap,
            Id,
            Key,
            Ecu,
            SupportedItemsRequest,
            SupportedItems,
            Vehicle,
            SynchronizationState,
            Vin,
            VinSource,
            Year,
            Make,
            Model,
            Option,
            OBDProtocol,
            OBDStandard,
            ApplicationProtocol,
        }

        /// <summary>
        /// The constants fall into three groups: report information, supported-item bitmap and
        /// vehicle. These match the three parts a VehicleReport holds.
        /// </summary>
        private static readonly string ReportInformation        = "ReportInformation";
        private static readonly string Fingerprint              = "Fingerprint";
        private static readonly string Version                  = "Version";
        private static readonly string ApplicationVersion       = "ApplicationVersion";
        private static readonly string ReportingApplication     = "ReportingApplication";
        private static readonly string ReportingPlatform        = "ReportingPlatform";
        private static readonly string ReportingAdapter         = "ReportingAdapter";

        private static readonly string SupportedItemBitmap      = "SupportedItemBitmap";
        private static readonly string Id                       = "Id";
        /// <summary>
        /// This field cannot be called Key, because that would clash with the nested Key enum in
        /// the same class. Its value is still the plain Key name.
        /// </summary>
        private static readonly string Key_s                    = "Key";
        private static readonly string Ecu                      = "Ecu";
        private static readonly string SupportedItemsRequest    = "SupportedItemsRequest";
        private static readonly string SupportedItems           = "SupportedItems";

        private static readonly string Vehicle                  = "Vehicle";
        private static readonly string SynchronizationState     = "SynchronizationState";
        private static readonly string Vin                      = "Vin";
        private static readonly string VinSource                = "VinSource";
        private static readonly string Year                     = "Year";
        private static readonly string Make                     = "Make";
        private static readonly string Model                    = "Model";
        private static readonly string Option                   = "Option";
        private static readonly string OBDProtocol              = "OBDProtocol";
        private static readonly string OBDStandard              = "OBDStandard";
        private static readonly string ApplicationProtocol      = "ApplicationProtocol";
    }
}

/*
 * Holds one vehicle's identity as a SQLite row keyed by fingerprint. The row holds the VIN and its
 * source, the year, make, model and option, the OBD protocol and standard, the application
 * protocol, and a synchronization state.
 */
using SQLite;

namespace WelmeBex.WebServices.VehicleReportingv2
{
    public class Vehicle
    {
        private static class XmlNodes
        {
            internal static readonly string Vehicle = "Vehicle";
            internal static readonly string Fingerprint = "Fingerprint";
            internal static readonly string Vin = "Vin";
            internal static readonly string VinSource = "VinSource";
            internal static readonly string Year = "Year";
            internal static readonly string Make = "Make";
            internal static readonly string Model = "Model";
            internal static readonly string Option = "Option";
            internal static readonly string OBDProtocol = "OBDProtocol";
            internal static readonly string OBDStandard = "OBDStandard";
            internal static readonly string ApplicationProtocol = "ApplicationProtocol";
        }

        private SynchronizationState m_synchronizationState;
        private string          m_fingerprint;
        private string          m_vin;
        private int             m_vinSource;
        private int             m_year;
        private string          m_make;
        private string          m_model;
        private string          m_option;
        private int             m_OBDProtocol;
        private int             m_OBDStandard;
        private int             m_applicationProtocol;
        
        /// <summary>
        /// Defaults to None (0) until it is set. The other states, defined next to VehicleReport,
        /// are Synchronized (1) and SynchronizationRequired (2).
        /// </summary>
        public SynchronizationState SynchronizationState { get; set; }
        /// <summary>
        /// The same Fingerprint column also appears on ReportInformation and SupportedItemBitmap,
        /// so one value links a vehicle to its report header and its bitmap rows.
        /// </summary>
        [PrimaryKey]
        public string Fingerprint { get; set; }

        public string Vin { get; set; }
        public int VinSource { get; set; }
        public int Year { get; set; }
        public string Make { get; set; }
        public string Model { get; set; }
        public string Option { get; set; }
        public int OBDProtocol { get; set; }
        public int OBDStandard { get; set; }
        public int ApplicationProtocol { get; set; }
    }
}

/*
 * Defines the synchronization states of a stored vehicle, and the report that bundles one
 * ReportInformation, one Vehicle and a list of SupportedItemBitmap entries.
 */
using System.Collections.Generic;
using System.Reflection;
using SQLite;

namespace WelmeBex.WebServices.VehicleReportingv2
{
    [Obfuscation( Exclude = false )]
    public enum SynchronizationState
    {
        None = 0,
        Synchronized = 1,
        SynchronizationRequired = 2,
    }

    /// <summary>
    /// All three properties start null until callers set them. Unlike the types it holds, the
    /// report has no primary key of its own.
    /// </summary>
    public class VehicleReport
    {
        private static class XmlNodes
        {
            internal static readonly string VehicleReport = "VehicleReport";
            internal static readonly string ReportInformation = "ReportInformation";
            internal static readonly string Vehicle = "Vehicle";
            internal static readonly string SupportedItems = "SupportedItems";
        }

        private ReportInformation m_reportInformation;
        private Vehicle m_vehicle;
        private List<SupportedItemBitmap> m_supportedItems;

        public ReportInformation ReportInformation { get; set; }
        public Vehicle Vehicle { get; set; }
        public List<SupportedItemBitmap> SupportedItems { get; set; }
    }
}

/*
 * Holds the header of a vehicle report: the format version, the application version, and the
 * reporting application, platform and adapter. It is a plain data class whose Fingerprint is also
 * its SQLite primary key.
 */
using System;
using WelmeBex.WebServices;
using SQLite;

namespace WelmeBex.WebServices.VehicleReportingv2
{
    public class ReportInformation
    {
        private static class XmlNodes
        {
            internal static readonly string Version = "Version";
            internal static readonly string ApplicationVersion = "ApplicationVersion";
            internal static readonly string ReportingApplication = "ReportingApplication";
            internal static readonly string ReportingPlatform = "ReportingPlatform";
            internal static readonly string ReportingAdapter = "ReportingAdapter";
        }

        private string          m_fingerprint;
        private int             m_version;
        private string          m_applicationVersion;
        private string          m_reportingApplication;
        private string          m_reportingPlatform;
        private string          m_reportingAdapter;

        /// <summary>
        /// As the primary key, each stored row needs a distinct fingerprint. XmlNodes has no
        /// Fingerprint entry, so the fingerprint is not one of the named elements.
        /// </summary>
        [PrimaryKey]
        public string Fingerprint { get; set; }

        public int Version { get; set; }
        public string ApplicationVersion { get; set; }
        public string ReportingApplication { get; set; }
        public string ReportingPlatform { get; set; }
        public string ReportingAdapter { get; set; }
    }
}

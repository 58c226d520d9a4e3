/*
 * Stores, for one ECU, a 32-bit unsigned value of supported items, labelled by Key, linked to a
 * report by Fingerprint, and paired with an integer request value.
 */
using SQLite;
using System.Xml.Serialization;

namespace WelmeBex.WebServices.VehicleReportingv2
{
    [Preserve( AllMembers = true )]
    public class SupportedItemBitmap
    {
        private static class XmlNodes
        {
            internal static readonly string Key = "Key";
            internal static readonly string Fingerprint = "Fingerprint";
            internal static readonly string Ecu = "Ecu";
            internal static readonly string SupportedItemsRequest = "SupportedItemsRequest";
            internal static readonly string SupportedItems = "SupportedItems";
        }

        private int             m_id;
        private string          m_key;
        private string          m_fingerprint;
        private string          m_ecu;
        private int             m_supportedItemsRequest;
        private uint            m_supportedItems;

        /// <summary>
        /// SQLite assigns Id on insert, so a new row can leave it at zero. Rows stay distinct even
        /// when Key, Fingerprint and Ecu are all equal.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }

        public string Key { get; set; }
        public string Fingerprint { get; set; }
        public string Ecu { get; set; }
        public int SupportedItemsRequest { get; set; }
        public uint SupportedItems { get; set; }
    }
}

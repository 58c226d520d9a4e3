/*
 * Maps each mode field to a key string built from its number, so Mode06 gives Supported-6.
 */
using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.WebServices.VehicleReportingv2
{
    public static class SupportedItemKeys
    {
        public static readonly string Mode01 = "Supported-1";
        public static readonly string Mode06 = "Supported-6";
        public static readonly string Mode08 = "Supported-8";
        public static readonly string Mode09 = "Supported-9";
    }
}

/*
 * Lists the keys for Toyota PID response data maps, each with a string field of the same name that
 * holds its stored attribute name.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Enhanced.Toyota
{
    class KeyedAttributeNames
    {
        [Obfuscation(Exclude = false)]
        internal enum Key
        {
            ToyotaPIDResponseDataMap,
            Id,
            Guid,
            VehicleId,
            VehicleGuid,
            PIDAddress,
            EcuId,
            ResponseBytesLength,
            SupportedBitMap
        }

        /// <summary>
        /// The type name is dotted, while the fields after it use lower-case snake_case names such
        /// as pid_address and ecu_id.
        /// </summary>
        static readonly string ToyotaPIDResponseDataMap = "Toyota.PID.Response.Data.Map";
        static readonly string Id = "id";
        static readonly string Guid = "guid";
        static readonly string VehicleId = "vehicle_id";
        static readonly string VehicleGuid = "vehicle_guid";
        static readonly string PIDAddress = "pid_address";
        static readonly string EcuId = "ecu_id";
        static readonly string ResponseBytesLength = "response_bytes_length";
        static readonly string SupportedBitMap = "supported_bit_map";
    }
}

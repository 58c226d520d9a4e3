/*
 * Lists a Key enum for Mitsubishi vehicle features, with a string field declared under the same
 * name for each key.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    class KeyedAttributeNames
    {
        [Obfuscation(Exclude = false)]
        internal enum Key
        {
            MitsubishiVehicleFeature,
            Id,
            Guid,
            VehicleId,
            VehicleGuid,
            GroupIdentifier,
            Feature
        }

        static readonly string MitsubishiVehicleFeature;
        static readonly string Id;
        static readonly string Guid;
        static readonly string VehicleId;
        static readonly string VehicleGuid;
        static readonly string GroupIdentifier;
        static readonly string Feature;
    }
}

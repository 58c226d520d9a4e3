/*
 * Lists a Key enum for Mazda vehicle features, with a string field of the same name for each
 * member that holds the stored attribute name, from the dotted type name down to the id, guid,
 * vehicle, group and feature fields.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Enhanced.Mazda
{
    class KeyedAttributeNames
    {
        [Obfuscation(Exclude = false)]
        internal enum Key
        {
            MazdaVehicleFeature,
            Id,
            Guid,
            VehicleId,
            VehicleGuid,
            GroupIdentifier,
            Feature
        }

        static readonly string MazdaVehicleFeature = "Mazda.VehicleFeature";
        static readonly string Id = "id";
        static readonly string Guid = "guid";
        static readonly string VehicleId = "vehicle_id";
        static readonly string VehicleGuid = "vehicle_guid";
        static readonly string GroupIdentifier = "groupIdentifier";
        static readonly string Feature = "feature";
    }
}

/*
 * A stored vehicle item with ids for itself and for its vehicle; the item's own Id can only be set
 * through this interface.
 */
using System.Reflection;

namespace WelmeBex.OBD2.Enhanced
{
    public interface IVehicleItem
    {
        [Obfuscation(Exclude = true)]
        int LocalId { get; }

        [Obfuscation(Exclude = true)]
        string Id { set; }

        [Obfuscation(Exclude = true)]
        int VehicleLocalId { get; set; }

        [Obfuscation(Exclude = true)]
        string VehicleId { get; set; }
    }

}

/*
 * Row type for a SQLite table of Mitsubishi vehicle features, with the same columns and sqlite-net
 * attributes as the Mazda feature row. It has an auto-incremented integer key, a unique string Id,
 * two vehicle keys, a group identifier and the feature text.
 */
using System.Reflection;
using SQLite;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    public class MitsubishiVehicleFeature : IVehicleItem
    {
        int localId;
        string id;
        int vehicleLocalId;
        string vehicleId;
        string groupIdentifier;
        string feature;

        [Obfuscation(Exclude = true)]
        [PrimaryKey]
        [AutoIncrement]
        [Preserve(Conditional = true)]
        public int LocalId
        {
            get { return localId; }
            set { localId = value; }
        }

        /// <summary>
        /// Unique indexes Id, so inserting a second row with an existing Id is rejected, while rows
        /// with null Ids do not clash.
        /// </summary>
        [Unique]
        [Preserve(Conditional = false)]
        [Obfuscation(Exclude = true)]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [Obfuscation(Exclude = true)]
        [Preserve(Conditional = true)]
        public int VehicleLocalId
        {
            get { return vehicleLocalId; }
            set { vehicleLocalId = value; }
        }

        [Obfuscation(Exclude = true)]
        [Preserve(Conditional = true)]
        public string VehicleId
        {
            get { return vehicleId; }
            set { vehicleId = value; }
        }

        [Preserve(Conditional = true)]
        public string GroupIdentifier
        {
            get { return groupIdentifier; }
            set { groupIdentifier = value; }
        }

        [Preserve(Conditional = true)]
        public string Feature
        {
            get { return feature; }
            set { feature = value; }
        }
    }
}

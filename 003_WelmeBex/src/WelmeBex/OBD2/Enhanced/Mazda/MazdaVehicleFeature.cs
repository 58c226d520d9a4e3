/*
 * Row type for a SQLite table of Mazda vehicle features, mapped by sqlite-net attributes. Each row
 * has an auto-assigned integer key, a unique string Id, two vehicle keys, a group identifier and
 * the feature text. Every property is a plain field accessor with no checks.
 */
using System.Reflection;
using SQLite;

namespace WelmeBex.OBD2.Enhanced.Mazda
{
    public class MazdaVehicleFeature : IVehicleItem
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
        /// Unique gives Id a unique index, so inserting a second row with the same Id fails with a
        /// constraint error. SQLite does not treat NULLs as equal, so several rows may have no Id.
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

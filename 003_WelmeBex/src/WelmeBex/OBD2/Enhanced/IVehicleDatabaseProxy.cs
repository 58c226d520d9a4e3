/*
 * Gives generic load, insert, delete and update access to stored vehicle items. Each item type
 * must be a class with a parameterless constructor, and every member is excluded from renaming.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.Enhanced
{
    public interface IVehicleDatabaseProxy
    {
        [System.Reflection.Obfuscation(Exclude = true)]
        IList<T> Load<T>() where T : class, IVehicleItem, new();
        [System.Reflection.Obfuscation(Exclude = true)]
        void Insert<T>(IEnumerable<T> items) where T : class, IVehicleItem, new();
        [System.Reflection.Obfuscation(Exclude = true)]
        void Delete<T>(string id) where T : class, IVehicleItem, new();
        [System.Reflection.Obfuscation(Exclude = true)]
        void Delete<T>() where T : class, IVehicleItem, new();
        /// <summary>
        /// Update takes an EnhancedModule directly rather than a generic item type.
        /// </summary>
        [System.Reflection.Obfuscation(Exclude = true)]
        void Update(EnhancedModule module);
    }
}

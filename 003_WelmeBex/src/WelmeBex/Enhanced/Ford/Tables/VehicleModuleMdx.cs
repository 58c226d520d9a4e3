/*
 * Maps a vehicle module row and the link rows that join modules to documents. A module belongs to
 * a build through VehicleBuildMdxId and stores its physical address, data rate, connector pins and
 * IsCanFDSupported flag. Its name, description and document links are not columns and must be set
 * in code after a read. Each link row carries the module id, the document id and the assembly part
 * numbers, and its MdxDocument object is also set outside the mapper.
 */
using System.Collections.Generic;
using System.Linq;
using SQLite;

namespace WelmeBex.Enhanced.Ford.Tables
{
    public class VehicleModuleMdx
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int VehicleBuildMdxId { get; set; }

        [Preserve(Conditional = true)]
        public ushort PhysicalAddress { get; set; }

        [Preserve(Conditional = true)]
        public int DataRate { get; set; }

        [Preserve(Conditional = true)]
        public int ConnectorPins { get; set; }

        [Preserve(Conditional = true)]
        public bool IsCanFDSupported { get; set; }

        [Preserve(Conditional = true)]
        public int ModuleNameMetaDataId { get; set; }

        [Preserve(Conditional = true)]
        public int ModuleDescriptionMetaDataId { get; set; }

        [Ignore]
        public string Name { get; set; }

        [Ignore]
        public string Description { get; set; }

        /// <summary>
        /// The Documents view below returns null while this list is null. It yields a null entry
        /// for any link whose MdxDocument was not set.
        /// </summary>
        [Ignore]
        public List<VehicleModuleMdxDocument> VehicleModuleMdxDocuments { get; set; }

        /// <summary>
        /// The documents of the loaded link rows.
        /// </summary>
        [Ignore]
        internal List<MdxDocument> Documents => VehicleModuleMdxDocuments?.Select(d => d.MdxDocument).ToList();
    }

    public class VehicleModuleMdxDocument
    {
        [PrimaryKey, AutoIncrement]
        [Preserve(Conditional = true)]
        public int Id { get; set; }

        [Preserve(Conditional = true)]
        public int VehicleModuleMdxId { get; set; }

        [Preserve(Conditional = true)]
        public int MdxDocumentId { get; set; }

        [Preserve(Conditional = true)]
        public string AssemblyPartNumbers { get; set; }

        [Ignore]
        internal MdxDocument MdxDocument { get; set; }
    }
}

/*
 * Maps one FCA module row, found by year and body style, with its addresses and protocols. The
 * [Ignore] members are not columns. GetModules fills the acronym, description and documents, and
 * the derived flags and bus list read those values.
 */
using System.Collections.Generic;
using System.Linq;
using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	public partial class Module
	{
		#region Fields

		int _id;
		int _year;
		string _bodyStyle;
		uint _toolToEcuAddress;
		uint _ecuToToolAddress;
		FcaHardwareProtocol _legislatedHardwareProtocol;
		FcaHardwareProtocol _enhancedHardwareProtocol;
		FcaApplicationProtocol _enhancedApplicationProtocol;
		int _moduleMetaDataId;
		string _ecuAcronym;
		int _ecuAcronymId;
		string _description;
		List<DDTDocument> _documents;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int Year { get; set; }

		[Preserve(Conditional = true)]
		public string BodyStyle { get; set; }

		[Preserve(Conditional = true)]
		public uint ToolToEcuAddress { get; set; }

		[Preserve(Conditional = true)]
		public uint EcuToToolAddress { get; set; }

		[Preserve(Conditional = true)]
		public FcaHardwareProtocol LegislatedHardwareProtocol { get; set; }

		[Preserve(Conditional = true)]
		public FcaHardwareProtocol EnhancedHardwareProtocol { get; set; }

		[Preserve(Conditional = true)]
		public FcaApplicationProtocol EnhancedApplicationProtocol { get; set; }

		[Preserve(Conditional = true)]
		public int ModuleMetaDataId { get; set; }

		[Ignore, Preserve(Conditional = true)]
		public string EcuAcronym { get; set; }

		[Preserve(Conditional = true)]
		public int EcuAcronymId { get; set; }

		[Ignore]
		public string Description { get; set; }

		[Ignore]
		public List<DDTDocument> DDTDocuments { get; set; }

		/// <summary>
		/// A null acronym gives false here and in the next two checks, because no list contains
		/// null.
		/// </summary>
		[Ignore]
		internal bool IsEngineModule => ((string[])["GPCM", "HFM", "CMFA", "BPC2"]).Contains(EcuAcronym);

		[Ignore]
		internal bool IsTransmissionModule => new[] { "EPAS", "EBCM" }.Contains(EcuAcronym);

		[Ignore]
		internal bool IsDiesel => EcuAcronym == "CMFA";

		/// <summary>
		/// Flattens all documents' buses and drops repeats that share bus, baud rate and both
		/// addresses. For example, two documents listing the same bus and addresses give one entry.
		/// DDTDocuments and every Buses array must already be filled.
		/// </summary>
		[Ignore]
		internal List<DDTDocumentBus> UniqueBuses => DDTDocuments.SelectMany(d => d.Buses).Distinct(new DDTDocumentBusComparer()).ToList();

		#endregion

		partial class DDTDocumentBusComparer : IEqualityComparer<DDTDocumentBus>
		{
			public bool Equals(DDTDocumentBus x, DDTDocumentBus y) =>
				x?.Bus == y?.Bus && x?.BaudRate == y?.BaudRate && x?.ToolToEcuAddress == y?.ToolToEcuAddress && x?.EcuToToolAddress == y?.EcuToToolAddress;

			/// <summary>
			/// Hashes the same four fields that Equals compares, so equal buses share a bucket.
			/// </summary>
			public int GetHashCode(DDTDocumentBus obj) => HashCode.Combine(obj.Bus, obj.BaudRate, obj.ToolToEcuAddress, obj.EcuToToolAddress);
		}
	}
}

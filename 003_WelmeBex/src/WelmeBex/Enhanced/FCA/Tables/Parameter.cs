/*
 * Maps one FCA parameter row: where its value sits in a reply (mode, address, byte position, bit
 * offset, size, mask) and which conversion applies. The [Ignore] members are not stored.
 * GetParameters fills the name, category, module links and converters.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using WelmeBex.Enhanced.Common.Tables;
using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	public class Parameter
	{
		#region Fields

		int _id;
		byte _mode;
		ushort _address;
		int _bytePosition;
		int _bitOffset;
		int _size;
		byte[] _mask;
		FcaConversionType _conversionType;
		int _converterId;
		string _uniqueId;
		int _parameterMetaDataId;
		string _name;
		int _parameterCategoryId;
		string _category;
		FcaApplicationProtocol _protocol;
		string _ecuAcronym;
		int _ecuAcronymId;
		Module _module;
		List<DDTDocument> _documents;
		Conversion[] _converters;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public byte Mode { get; set; }

		[Preserve(Conditional = true)]
		public ushort Address { get; set; }

		[Preserve(Conditional = true)]
		public int BytePosition { get; set; }

		[Preserve(Conditional = true)]
		public int BitOffset { get; set; }

		[Preserve(Conditional = true)]
		public int Size { get; set; }

		[Preserve(Conditional = true)]
		public byte[] Mask { get; set; }

		/// <summary>
		/// Selects which table GetParameters reads Converters from, and which column ConverterId is
		/// matched against.
		/// </summary>
		[Preserve(Conditional = true)]
		public FcaConversionType ConversionType { get; set; }

		[Preserve(Conditional = true)]
		public int ConverterId { get; set; }

		[Preserve(Conditional = true)]
		public string UniqueId { get; set; }

		[Preserve(Conditional = true)]
		public int ParameterMetaDataId { get; set; }

		[Ignore]
		public string Name { get; set; }

		[Preserve(Conditional = true)]
		public int ParameterCategoryId { get; set; }

		[Ignore]
		public string Category { get; set; }

		[Preserve(Conditional = true)]
		public FcaApplicationProtocol Protocol { get; set; }

		[Ignore]
		public string EcuAcronym { get; set; }

		[Preserve(Conditional = true)]
		public int EcuAcronymId { get; set; }

		/// <summary>
		/// Only HFM, CMFA and BPC2 are renamed, and any other acronym, null included, passes
		/// through unchanged.
		/// </summary>
		[Ignore]
		public string ComparableEcuAcronym => EcuAcronym switch
		{
			"HFM" => "GPCM",  // Gas Engine. In listing tables we unify all engine systems into GPCM
			"CMFA" => "GPCM", // Diesel Engine ECU. In listing tables we unify all engine systems into GPCM
			"BPC2" => "GPCM", // Hybrid Engine ECU. In listing tables we unify all engine systems into GPCM
			_ => EcuAcronym
		};

		[Ignore]
		public Module Module { get; set; }

		[Ignore]
		public List<DDTDocument> DDTDocuments { get; set; }

		/// <summary>
		/// For example, it gives "Engine Speed; ID:P1; Group: A". It throws when Converters is null
		/// or empty.
		/// </summary>
		[Ignore]
		public string Description => string.Format("{0}; ID:{1}; Group: {2}", Name, UniqueId, Converters[0].Group);

		[Ignore]
		public Conversion[] Converters { get; set; }

		#endregion
	}
}

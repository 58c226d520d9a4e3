using SQLite;

namespace WelmeBex.Enhanced.FCA.Tables
{
	/// <summary>
	/// Links a vehicle year and body style to a document per module acronym and protocol.
	/// </summary>
	public class VehicleDDTDocument
	{
		#region Fields

		int _id;
		int _year;
		string _bodyStyle;
		string _ecuAcronym;
		int _ecuAcronymId;
		FcaApplicationProtocol _protocol;

		#endregion

		#region Properties

		[PrimaryKey, AutoIncrement, Preserve(Conditional = true)]
		public int Id { get; set; }

		[Preserve(Conditional = true)]
		public int Year { get; set; }

		[Preserve(Conditional = true)]
		public string BodyStyle { get; set; }

		[Ignore]
		public string EcuAcronym { get; set; }

		[Preserve(Conditional = true)]
		public int EcuAcronymId { get; set; }

		/// <summary>
		/// Same mapping as Parameter.ComparableEcuAcronym. Keep the two in step, or documents and
		/// parameters will group under different keys in listings.
		/// </summary>
		[Ignore]
		public string ComparableEcuAcronym => EcuAcronym switch
		{
			"HFM" => "GPCM",  // Gas Engine. In listing tables we unify all engine systems into GPCM
			"CMFA" => "GPCM", // Diesel Engine ECU. In listing tables we unify all engine systems into GPCM
			"BPC2" => "GPCM", // Hybrid Engine ECU. In listing tables we unify all engine systems into GPCM
			_ => EcuAcronym
		};

		[Preserve(Conditional = true)]
		public FcaApplicationProtocol Protocol { get; set; }

		#endregion
	}
}

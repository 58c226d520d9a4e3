namespace WelmeBex.OBD2
{

	/// <summary>Represents value with an ECU Name</summary>
	public class ECUValueString
	{
		/// <summary>
		/// Each value is tagged with the ECU that reported it, since several ECUs can answer with
		/// their own calibration entries.
		/// </summary>
		private readonly EcuId ecuId;
		private readonly string ecuName;
		private readonly string value;

		/// <summary>Gets the ID of the ECU</summary>
		internal ECUValueString(EcuId ecuId, string ecuName, string value)
		{
			this.ecuId = ecuId;
			this.ecuName = ecuName;
			this.value = value;
		}

		public EcuId EcuId => ecuId;

		/// <summary>Gets the descriptive ECU name</summary>
		public string EcuName => ecuName;

		/// <summary>Gets the stored value</summary>
		public string Value => value;
	}
}

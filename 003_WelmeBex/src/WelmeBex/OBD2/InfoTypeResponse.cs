namespace WelmeBex.OBD2 {
    using System.Linq;

    /// <summary>Stores results from Info Type requests</summary>
    public class InfoTypeResponse {

		/// <summary>
		/// A single Info Type can bring back several values, one InfoTypeValueResponse for each
		/// defined InfoTypeValue.
		/// </summary>
		private readonly InfoType infoType;
		private readonly EcuId ecuId;
		/// <summary>
		/// The ECU name is also the key for InfoTypeResults.ResponsesByEcuName grouping.
		/// </summary>
		private readonly string ecuName;
		private readonly InfoTypeValueResponse[] valueResponses;

		/// <summary>Gets the Info Type</summary>
		public InfoType InfoType => infoType;

		/// <summary>Gets the ECU ID</summary>
		/// <remarks>Not supported in WiFi</remarks>
		public EcuId EcuId => ecuId;

		/// <summary>Gets the ECU Name</summary>
		/// <remarks>Not supported in WiFi</remarks>
		public string EcuName => ecuName;

		/// <summary>Gets <see cref="InfoTypeValue"/> and their responses</summary>
		public InfoTypeValueResponse[] ValueResponses => valueResponses;
	}
}

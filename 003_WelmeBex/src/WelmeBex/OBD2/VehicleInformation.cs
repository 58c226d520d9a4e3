namespace WelmeBex.OBD2
{
    using System.Collections.Generic;

    /// <summary>Represents Service 09 dealing with Vehicle Information</summary>
    public class VehicleInformation
	{
		/// <summary>
		/// A null VIN or list means the vehicle gave no support for it, which is different from an
		/// empty result.
		/// </summary>
		private readonly string vin;
		private readonly List<ECUValueString> calIds;
		private readonly List<ECUValueString> calVerificationNumbers;

		private static readonly string NoECUString;

		internal VehicleInformation(string vin, List<ECUValueString> calIds, List<ECUValueString> calVerificationNumbers)
		{
			this.vin = vin;
			this.calIds = calIds;
			this.calVerificationNumbers = calVerificationNumbers;
		}

		/// <summary>Gets the VIN or null if not supported</summary>
		public string VehicleIdentificationNumber => vin;

		/// <summary>Gets a list of Calibration IDs</summary>
		/// <remarks>Null if not supported</remarks>
		public List<ECUValueString> CalibrationIds => calIds;

		/// <summary>Gets a list of Calibration Verification numbers</summary>
		/// <remarks>Null if not supported</remarks>
		public List<ECUValueString> CalibrationVerificationNumbers => calVerificationNumbers;
	}
}

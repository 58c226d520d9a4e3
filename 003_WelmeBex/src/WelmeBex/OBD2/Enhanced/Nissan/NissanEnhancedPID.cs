using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
	/// <summary>
	/// A Nissan PID whose address size and request layout depend on whether the protocol is DDL2.
	/// </summary>
	public class NissanEnhancedPID : EnhancedPID
    {
		private readonly int documentId;

		private readonly bool isDDL2Protocol;

		private readonly byte _mode;

		internal override byte Mode => this._mode;

		#region EnhancedPID Overrides

		protected override int PIDAddressLength => this.isDDL2Protocol ? 2 : 1;

		protected override bool SendExpectedResponses => !this.isDDL2Protocol;

		/// <summary>
		/// On DDL2 only the mode byte is sent; otherwise the address is appended after the mode.
		/// </summary>
		protected override byte[] VehicleMessagePayload
		{
			get
			{
				return this.isDDL2Protocol switch
				{
					true => new byte[1] { Mode },
					false => new byte[1] { Mode }.Append(this.Address),
				};
			}
		}

		#endregion

		#region PID Overrides

		public override PIDType PIDType => PIDType.Enhanced;

		#endregion

		/// <summary>
		/// True when there is no Nissan module or no selected vehicle module; otherwise the
		/// module's response bytes decide.
		/// </summary>
		internal bool IsSupportedBySelectedVehicleModule => this.Module is not NissanEnhancedModule nissanModule || nissanModule.SelectedVehicleModule == null || nissanModule.IsByteIncludedInResponseBytes(nissanModule.SelectedVehicleModule.AddressLength);
	}
}

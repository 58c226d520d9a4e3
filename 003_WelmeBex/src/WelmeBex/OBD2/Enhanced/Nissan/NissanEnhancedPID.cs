/*
 * Describes one Nissan enhanced parameter. On a DDL2 module the request is the mode byte alone,
 * and the two bytes that follow it in the reply are treated as the echo. On other modules the
 * request is the mode plus the address's low byte, and only that byte is echoed. Each PID also
 * records its source document, so it can be matched against the vehicle link the user selected.
 */
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Enhanced.Nissan.Tables;

namespace WelmeBex.OBD2.Enhanced.Nissan
{
	public class NissanEnhancedPID : EnhancedPID
    {
		private readonly int documentId;

		private readonly bool isDDL2Protocol;

		private readonly byte _mode;

		internal override byte Mode => this._mode;

		#region EnhancedPID Overrides

		protected override int PIDAddressLength => this.isDDL2Protocol ? 2 : 1;

		protected override bool SendExpectedResponses => !this.isDDL2Protocol;

		protected internal override byte[] VehicleMessagePayload
		{
			get
			{
				// For a non-DDL2 module, mode 0x21 and address 0x0134 give the payload 21 34; the
				// address's high byte is dropped.
				return this.isDDL2Protocol switch
				{
					true => new byte[1] { Mode },
					false => new byte[] { Mode, (byte)this.PIDAddress },
				};
			}
		}

		#endregion

		#region PID Overrides

		public override PIDType PIDType => PIDType.NissanEnhanced;

		#endregion

		/// <summary>
		/// True when there is no Nissan module or no selected vehicle module; otherwise the PID must
		/// come from the selected link's document.
		/// </summary>
		internal bool IsSupportedBySelectedVehicleModule => this.Module is not NissanEnhancedModule nissanModule || nissanModule.SelectedVehicleModule == null || nissanModule.SelectedVehicleModule.DocumentId == this.documentId;

		internal NissanEnhancedPID(Parameter parameter, NissanEnhancedModule module, string manufacturer, NissanParameterConverter converter, WelmeBex.OBD2.Units.UnitCategory unitCategory)
			: base(parameter.Name, parameter.Description, parameter.Address, module, manufacturer, converter, unitCategory, new UnitedBounds(new Bounds(double.MinValue, double.MaxValue)), new UniqueId(parameter.UniqueId))
		{
			this.documentId = parameter.DocumentId;
			// Fixed at construction from the module's hardware protocol; a later change to the
			// module's protocol does not change this PID.
			this.isDDL2Protocol = module.HardwareProtocol == NissanHardwareProtocol.DDL2;
			this._mode = parameter.Mode;
			// Gives the converter a typed link to its Nissan PID, next to the untyped owner set by
			// the base constructor.
			converter.PID = this;
		}
	}
}

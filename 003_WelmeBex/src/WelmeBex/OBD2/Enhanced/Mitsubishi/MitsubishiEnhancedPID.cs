/*
 * Builds an enhanced PID from a Mitsubishi parameter row, keeps the owning module and its row, and
 * links the converter back to the new PID.
 */
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Units;
using FileModule = WelmeBex.Enhanced.Mitsubishi.Tables.Module;

namespace WelmeBex.OBD2.Enhanced.Mitsubishi
{
    /// <summary>
    /// Enhanced PID for Mitsubishi modules. It reports PIDType.MitsubishiEnhanced, its
    /// brand-specific type.
    /// </summary>
    public class MitsubishiEnhancedPID : EnhancedPID
    {
        readonly MitsubishiEnhancedModule mitsubishiModule;
        readonly FileModule databaseModule;
        readonly byte _mode;

        /// <summary>
        /// The manufacturer string is the name of the module row's data document. The module must
        /// therefore have a row with a data document, or construction throws
        /// NullReferenceException.
        /// </summary>
        internal MitsubishiEnhancedPID(WelmeBex.Enhanced.Mitsubishi.Tables.Parameter parameter, MitsubishiEnhancedModule module, MitsubishiParameterConverter converter, UnitCategory unitCategory)
            : base(parameter.Name, parameter.Description, parameter.Address, module, module.DatabaseModule.DataDocument.Name, converter, unitCategory, new UnitedBounds(new Bounds(double.MinValue, double.MaxValue)), new UniqueId(parameter.UniqueId))
        {
            mitsubishiModule = module;
            databaseModule = module.DatabaseModule;
            _mode = parameter.Mode;
            converter.PID = this;
        }

        internal FileModule DatabaseModule
        {
            get { return databaseModule; }
        }

        public override PIDType PIDType
        {
            get { return PIDType.MitsubishiEnhanced; }
        }

        internal override byte Mode
        {
            get { return _mode; }
        }

        protected override int PIDAddressLength
        {
            // Addresses are two bytes long, and the mode comes from the parameter row rather than
            // being fixed.
            get { return 2; }
        }

        protected override bool SendExpectedResponses
        {
            get { return false; }
        }
    }
}

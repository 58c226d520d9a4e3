using WelmeBex.OBD2.Parameters;

namespace WelmeBex.OBD2
{
    public partial class ScanToolStatus
    {
        /// <summary>
        /// This queries the adapter on each read, and if an exception is caught the default value
        /// is passed on to ConvertToBoolean.
        /// </summary>
        internal bool IsEngineRunning => Converter.ConvertToBoolean(ScanTool.ExecuteAndCatchException(()=> ScanTool.Communicator.Channel.ExecuteParameterCommand(InternalTransmitParameterCommands.IsEngineRunning).ParameterValue, true));

        private TriStateBoolean IsVehicleInMotion => Converter.ConvertToTriStateBoolean(ScanTool.ExecuteAndCatchException(()=> ScanTool.Communicator.Channel.ExecuteParameterCommand(InternalTransmitParameterCommands.IsVehicleInMotion).ParameterValue, true));
    }
}

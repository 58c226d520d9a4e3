namespace WelmeBex.OBD2.Parameters
{
    /// <summary>
    /// States that an adapter itself watches on the vehicle and answers when asked.
    /// </summary>
    internal enum InternalTransmitParameterCommands
    {
        IsEngineRunning,
        IsVehicleInMotion
    }

    /// <summary>
    /// An adapter's answer to a parameter command: "1" or "0".
    /// </summary>
    internal class ParameterCommandResponse
    {
        internal ParameterCommandResponse(string parameterValue) => ParameterValue = parameterValue;

        internal string ParameterValue { get; }
    }

    /// <summary>
    /// Reads the adapters' parameter values; no value (null) is an unknown state.
    /// </summary>
    internal static class Converter
    {
        internal static bool ConvertToBoolean(string parameterValue) => parameterValue == "1";

        internal static TriStateBoolean ConvertToTriStateBoolean(string parameterValue) => parameterValue == null ? TriStateBoolean.Unknown : ConvertToBoolean(parameterValue) ? TriStateBoolean.True : TriStateBoolean.False;
    }
}

using System.Collections.Generic;
using WelmeBex.Communication;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Provides methods to format the PID request message for any vehicle OBD2 protocol.
    /// </summary>
    internal static class PIDMessageFormatter
    {
        /// <summary>
        /// All of the state below is static, so it is shared by every caller.
        /// </summary>
        private static int ECUIdIndex = 1;
        private static CommunicationProtocol CommunicationProtocol;
        /// <summary>
        /// Created when the class is initialized, so pairs can be registered at any time.
        /// </summary>
        private static Dictionary<ushort, ushort> canIdPairs = new Dictionary<ushort, ushort>();

        internal static void Register11BitCANIdPair(ushort toolToEcuAddress, ushort ecuToToolAddress)
        {
            // Dictionary.Add throws ArgumentException when the tool-to-ECU address is already
            // registered.
            canIdPairs.Add(toolToEcuAddress, ecuToToolAddress);
        }

        internal static void Clear11BitCANIdPairs()
        {
            // The null check allows clearing before any dictionary exists.
            if (canIdPairs != null) canIdPairs.Clear();
        }

        internal static void SetCommunicationProtocol(CommunicationProtocol protocol)
        {
            CommunicationProtocol = protocol;
        }
    }
}

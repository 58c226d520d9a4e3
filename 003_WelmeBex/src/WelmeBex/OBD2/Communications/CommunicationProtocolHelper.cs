namespace WelmeBex.OBD2.Communications
{
    /// <summary>
    /// Groups the protocols by bus: CAN (ISO 15765, J1939, the user and MS-CAN buses), J1850 and K-line.
    /// </summary>
    public static class CommunicationProtocolHelper
    {
        public static bool IsCAN(this CommunicationProtocol protocol) => protocol >= CommunicationProtocol.ISO15765_4CAN_11_500;

        internal static bool IsJ1850(CommunicationProtocol protocol) => protocol == CommunicationProtocol.SAEJ1850PWM || protocol == CommunicationProtocol.SAEJ1850VPW;

        /// <summary>
        /// CAN allows back-to-back requests; J1850 and K-line need the bus idle time between a reply
        /// and the next request (P3 of ISO 9141-2 and ISO 14230-4 is at least 55 ms).
        /// </summary>
        internal static int GetMinVehicleCommunicationTimeMsec(this CommunicationProtocol protocol) => IsCAN(protocol) ? 0 : 55;
    }
}

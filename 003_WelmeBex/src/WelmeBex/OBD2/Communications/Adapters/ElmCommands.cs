namespace WelmeBex.OBD2.Communications.Adapters
{
    internal static partial class ELMCommands
    {
        /// <summary>
        /// Each text goes through Cmd, so every command here gets the same formatting when built.
        /// </summary>
        internal static readonly string Reset = Cmd("ATZ");
        internal static readonly string WarmStart = Cmd("ATWS");
        internal static readonly string Identify = Cmd("ATI");
        /// <summary>
        /// The reply is the protocol as a number rather than as a name.
        /// </summary>
        internal static readonly string GetCommunicationProtocol = Cmd("ATDPN"); //describe protocol by number
        internal static readonly string DisableEcho = Cmd("ATE0");  //Echo off
        internal static readonly string EnableEcho = Cmd("ATE1");   //Echo on
        internal static readonly string DisableLineFeeds = Cmd("ATL0");
        internal static readonly string DisableSpaces = Cmd("ATS0");
        internal static readonly string ReadInputVoltage = Cmd("ATRV");
        internal static readonly string DisableHeaders = Cmd("ATH0");
        internal static readonly string EnableHeaders = Cmd("ATH1");   
        /// <summary>
        /// Needs the header bytes added after it before it is sent.
        /// </summary>
        internal static readonly string SetHeaders = Cmd("ATSH"); 
        internal static readonly string GetVendorName = Cmd("AT@1");
        internal static readonly string GetVendorName2 = Cmd("STI");
        /// <summary>
        /// The value added after this divides the adapter baud rate.
        /// </summary>
        internal static readonly string SetBaudRateDivisor = Cmd("ATBR"); //set baud rate to baudrate divided by this value
        internal static readonly string GetProgrammableParameters = Cmd("ATD1F");
        internal static readonly string CloseProtocol = Cmd("ATPC");

        /// <summary>
        /// Skips the ISO initialization sequence; it differs from SetISOInitAddress.
        /// </summary>
        internal static readonly string BypassInitializationSequence = Cmd("ATBI");
        /// <summary>
        /// The number added picks the ISO rate: 10 for 10400, 48 for 4800, 96 for 9600.
        /// </summary>
        internal static readonly string SetISOBaudRate = Cmd("ATIB");
        /// <summary>
        /// The protocol's number follows (0 searches automatically).
        /// </summary>
        internal static readonly string SetProtocol = Cmd("ATSP");
        internal static readonly string SetISOWakeupMessage = Cmd("ATIW");
        internal static readonly string SetISOInitAddress = Cmd("ATIIA"); //after this send either hex param (22 would be 0x22) or first byte of msg to use fast init

        internal static readonly string SetCANExtendedAddress = Cmd("ATCEA");
        internal static readonly string SetCANReceiveAddressFilters = Cmd("ATCRA");
        /// <summary>
        /// Filter and mask work as a pair: mask bits that are clear are ignored by the filter.
        /// </summary>
        internal static readonly string SetCANIDFilter = Cmd("ATCF"); //receive filter (hardware)
        internal static readonly string SetCANIDMask = Cmd("ATCM"); //dont-care bits (hardware)
        internal static readonly string AutomaticallySetReceiveAddress = Cmd("ATCAR");

        internal static readonly string SetCANFlowControlDataBytes = Cmd("ATFCSD");
        internal static readonly string SetFlowControlHeader = Cmd("ATFCSH");
        internal static readonly string SetCANFlowControlMode0 = Cmd("ATFCSM0");
        internal static readonly string SetCANFlowControlMode1 = Cmd("ATFCSM1");
        internal static readonly string SetCANFlowControlMode2 = Cmd("ATFCSM2");

        internal static readonly string DisableAdaptiveTiming = Cmd("ATAT0");
        internal static readonly string EnableNormalAdaptiveTiming = Cmd("ATAT1");
        internal static readonly string EnableAggressiveAdaptiveTiming = Cmd("ATAT2");
        internal static readonly string SetTesterAddress = Cmd("ATSHFF");

        internal static readonly string SetDefaults = Cmd("ATD");
        internal static readonly string DisplayKeywords = Cmd("STDI");
        internal static readonly string MemoryOff = Cmd("STM1");

        internal static readonly string EnableAllowLongMessages = Cmd("STLM");
        /// <summary>
        /// Fill in the wait value as hex text through string.Format before sending.
        /// </summary>
        internal static readonly string SetWaitTimeFormatString = Cmd("ATST{0}"); //the value in hex
        /// <summary>
        /// Has no initializer, so it stays null unless set in another part of this partial class.
        /// </summary>
        internal static readonly string ClearCommBuffer;
    }

    internal static partial class ELMResponses
    {
        /// <summary>
        /// Every reply text goes through RSP, so matching must compare against these built values
        /// and not the bare words.
        /// </summary>
        internal static readonly string NoDataResponse = RSP("NO DATA");
        internal static readonly string UnableToConnectResponse = RSP("UNABLE TO CONNECT");
        internal static readonly string DataErrorResponse = RSP("DATA ERROR"); 
        internal static readonly string DataErrorLineResponse = RSP("DATA ERROR LINE"); 
        /// <summary>
        /// The end-of-response marker is added so that a CAN inside a PID reply is not read as an
        /// error.
        /// </summary>
        internal static readonly string CANErrorResponse = RSP("CAN") + ELMCommands.EndOfResponse; //careful!!  This could be part of a PID response (especially Mode 09).  So we will add the carriage return at the end to make sure it's a standalone response
        internal static readonly string RxErrorResponse = RSP("RX ERROR");
        /// <summary>
        /// A question mark only comes back as a standalone reply while echo is on.
        /// </summary>
        internal static readonly string UnknownCommandResponse = RSP("?"); //this only works if echo is on
        internal static readonly string Stopped = RSP("STOPPED");
        /// <summary>
        /// Other replies can end in OK too, so a suffix match can go wrong.
        /// </summary>
        internal static readonly string OK = RSP("OK"); //careful - sometimes responses could end with "OK"
        internal static readonly string Searching = RSP("SEARCHING...");
        internal static readonly string BufferFull = RSP("BUFFER FULL");
    }

    internal static partial class ELMCommands
    {
        /// <summary>
        /// The adapter ends each line of a reply with a carriage return.
        /// </summary>
        internal static readonly string EndOfResponse = "\r";

        /// <summary>
        /// Commands are kept as typed; the terminator is added when one is sent.
        /// </summary>
        private static string Cmd(string command) => command;
    }

    internal static partial class ELMResponses
    {
        private static string RSP(string response) => response;
    }
}

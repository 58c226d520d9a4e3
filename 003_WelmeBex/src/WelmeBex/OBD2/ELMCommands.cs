/*
 * Static holder for the text commands the adapter communicator sends. The fields are static
 * readonly, so only a static initializer or static constructor of this class can give them values.
 * The communicator sends some of them as they stand and builds others by appending a suffix, such
 * as a hex byte or a wakeup message. SetWaitTimeFormatString is used as a string.Format pattern
 * with one hex argument.
 */
namespace WelmeBex.OBD2
{
	static class ELMCommands
	{
        internal readonly static string Reset;
		internal readonly static string WarmStart;
		internal readonly static string Identify;
		internal readonly static string GetCommunicationProtocol;
		internal readonly static string DisableEcho;
		internal readonly static string EnableEcho;
		internal readonly static string DisableLineFeeds;
		internal readonly static string DisableSpaces;
		internal readonly static string ReadInputVoltage;
		internal readonly static string DisableHeaders;
		internal readonly static string EnableHeaders;
		internal readonly static string SetHeaders;
		internal readonly static string GetVendorName;
		internal readonly static string GetVendorName2;
		internal readonly static string SetBaudRateDivisor;
		internal readonly static string GetProgrammableParameters;
		internal readonly static string CloseProtocol;
		internal readonly static string BypassInitializationSequence;
		internal readonly static string SetISOBaudRate;
		internal readonly static string SetISOWakeupMessage;
		internal readonly static string SetISOInitAddress;
		internal readonly static string SetCANExtendedAddress;
		internal readonly static string SetCANFlowControlDataBytes;
		internal readonly static string SetFlowControlHeader;
		internal readonly static string SetCANFlowControlMode0;	
		internal readonly static string SetCANFlowControlMode1;	
		internal readonly static string SetCANFlowControlMode2;			
		internal readonly static string DisableAdaptiveTiming;
		internal readonly static string SetTesterAddress;
		internal readonly static string SetDefaults;
		internal readonly static string DisplayKeywords;
		internal readonly static string MemoryOff;
        /// <summary>
        /// Needs a {0} placeholder, since SetScanToolWaitTime formats the wait-time byte into it.
        /// </summary>
        internal readonly static string SetWaitTimeFormatString;
        internal readonly static string ClearCommBuffer;
	}
}

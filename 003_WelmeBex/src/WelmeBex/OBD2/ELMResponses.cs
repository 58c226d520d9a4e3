/*
 * Static holder for reply strings; the communicator passes BufferFull as the expected reply after
 * its reset and warm start commands.
 */
namespace WelmeBex.OBD2
{
	static class ELMResponses
	{
		internal readonly static string NoDataResponse;
		internal readonly static string DataErrorResponse;
		internal readonly static string DataErrorLineResponse;
		internal readonly static string CANErrorResponse;
		internal readonly static string RxErrorResponse;
		internal readonly static string UnknownCommandResponse;
		internal readonly static string Stopped;
		internal readonly static string OK;
		internal readonly static string Searching;
		internal readonly static string BufferFull;
	}
}

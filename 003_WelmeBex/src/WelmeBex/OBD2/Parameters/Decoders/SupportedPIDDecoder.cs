/*
 * Closes SupportedIDDecoder over PID, so each set bit is looked up in SAEPIDs.
 */
namespace WelmeBex.OBD2.Parameters.Decoders
{
    public class SupportedPIDDecoder : SupportedIDDecoder<PID>
    {
    }
}

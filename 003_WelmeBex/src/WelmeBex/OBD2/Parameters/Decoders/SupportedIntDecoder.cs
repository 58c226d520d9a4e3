namespace WelmeBex.OBD2.Parameters.Decoders;

/// <summary>
/// SupportedIntDecoder is used to decode PIDs which return an integer value
/// </summary>
internal class SupportedIntDecoder : SupportedIDDecoder<int>
{
}

/*
 * Holds shared protocol constants, such as the default tool address.
 */
namespace WelmeBex.OBD2;

internal static class Constants
{
	internal const byte DefaultToolAddress = 241;
}

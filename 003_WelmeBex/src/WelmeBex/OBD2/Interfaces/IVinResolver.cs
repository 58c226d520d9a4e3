/*
 * Works out a VIN from a hex response to several PIDs.
 */
namespace WelmeBex.OBD2.Interfaces
{
    public interface IVinResolver
    {
        string ResolveVinFromPidFingerprint(string multiPidHexResponse);
    }
}

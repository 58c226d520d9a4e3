/*
 * Resolves a VIN string from a given PID fingerprint string.
 */
namespace WelmeBex.OBD2
{
  public interface IVinResolver
  {
		string ResolveVinFromPidFingerprint(string pidFingerprint);
  }
}

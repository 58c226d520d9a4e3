using NineRays.Obfuscator;

namespace WelmeBex.OBD2
{
  /// <summary>
  /// Tells whether the adapter itself or the vehicle behind it stopped answering.
  /// </summary>
  [Obfuscate]
  public enum LostCommunicationSource
  {
    /// <summary>
    /// Communication with the interface failed.
    /// </summary>
    Interface,

    /// <summary>
    /// Communication with the vehicle failed.
    /// </summary>
    Vehicle,
  }
}

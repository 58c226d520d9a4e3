/*
 * Two int enums for connector attributes, each with Unknown at 0, so an unset value of either type
 * reads as Unknown.
 */
namespace WelmeBex.Enhanced.Ford.Tables
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum FordConnectorCircuitry : int
    {
        Unknown = 0,
        ISO_11898 = 1,
        SAE_J2284 = 2
    }

    [System.Reflection.Obfuscation(Exclude = false)]
    public enum FordConnectorType : int
    {
        Unknown = 0,
        SAE_J1962 = 1
    }
}

/*
 * Integer widths, 16 or 32 bit, that a value can be cast to.
 */
namespace WelmeBex.OBD2
{
    [NineRays.Obfuscator.Obfuscate]
    internal enum CastOperator
    {
        Int16,
        Int32
    }
}

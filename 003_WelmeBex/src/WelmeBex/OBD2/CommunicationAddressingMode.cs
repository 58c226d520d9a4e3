/*
 * Chooses functional addressing (0, the default) or physical addressing for a request.
 */
namespace WelmeBex.OBD2
{
    [System.Reflection.ObfuscationAttribute(Exclude = false)]
    enum CommunicationAddressingMode
    {
        Functional = 0,
        Physical = 1
    }
}

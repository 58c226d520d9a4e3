/*
 * Lets a module report whether it supports one-byte headers and enable them.
 */
namespace WelmeBex.OBD2.Enhanced
{
    public interface IEnhancedModuleWithOneByteHeader
    {
        bool UseOneByteHeader { set; }
        bool AreOneByteHeadersSupported { get; }
    }
}

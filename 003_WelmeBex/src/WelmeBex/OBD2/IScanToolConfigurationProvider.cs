/*
 * Supplies, as a read-only property, the directory path where scan tool application data is kept.
 */
namespace WelmeBex.OBD2
{
    public interface IScanToolConfigurationProvider
    {
        string ApplicationDataDirectory { get; }
    }
}

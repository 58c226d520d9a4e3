using System.IO;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Reads the files embedded in this library.
/// </summary>
internal sealed class AssemblyResourceProvider
{
    internal static AssemblyResourceProvider Value { get; } = new AssemblyResourceProvider();

    /// <summary>
    /// The embedded file of that name; FileNotFoundException when there is none.
    /// </summary>
    internal Stream GetEmbeddedFile(string name)
    {
        return typeof(AssemblyResourceProvider).Assembly.GetManifestResourceStream(name) ?? throw new FileNotFoundException(name);
    }
}

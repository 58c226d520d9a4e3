namespace WelmeBex.AppCore.Primitives
{
    /// <summary>
    /// Describes a file chosen through the file picker.
    /// </summary>
    public interface IFileResult
    {
        /// <summary>
        /// Represents the file's name.
        /// </summary>
        string FileName { get; }

        /// <summary>
        /// Represents the full path including filename.
        /// </summary>
        string FullPath { get; }

    }
}

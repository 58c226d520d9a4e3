namespace WelmeBex.Core
{
    /// <summary>
    /// File operations of the dashboards.
    /// </summary>
    internal static class FileSystem
    {
        /// <summary>
        /// Deletes the file; a missing file is no error.
        /// </summary>
        public static void DeleteFile(string path) => File.Delete(path);
    }
}

namespace WelmeBex.Core
{
    /// <summary>
    /// The names of the files the app writes.
    /// </summary>
    public static class FilesInfo
    {
        /// <summary>
        /// The extension of a gauge style saved as a template.
        /// </summary>
        public const string GaugeTemplateFileExtension = ".OctGaugeTemplate";
    }
}

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Names of the files that the library keeps in the app's data folder.
    /// </summary>
    internal class AppDataFilenames
    {
        internal static AppDataFilenames Instance { get; } = new AppDataFilenames();

        internal string KnownBLEServicesAndCharacteristicsFilename => "KnownBLEServicesAndCharacteristics.xml";
    }
}

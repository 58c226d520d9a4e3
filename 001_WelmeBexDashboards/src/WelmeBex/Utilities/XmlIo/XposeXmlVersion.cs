namespace WelmeBex.Utilities.XmlIo
{
    /// <summary>
    /// The version of the dashboard files the app writes.
    /// </summary>
    public static class XposeXmlVersion
    {
        /// <summary>
        /// True when the files the app writes are of that major version.
        /// </summary>
        public static bool HasCurrentVersion(int majorVersion, string version) =>
            VehicleReason.ActiveDashboardFileVersion.Split('.')[0] == majorVersion.ToString(CultureInfo.InvariantCulture);
    }
}

/*
 * Mazda's MDB database makes MazdaVehicle instances and reports the software version for the
 * compatibility check. That version is parsed in the same way as FordDatabase's.
 */
using WelmeBex.Enhanced.Ford.Tables;
using System;

namespace WelmeBex.Enhanced.Ford.Database;

internal partial class MazdaDatabase : MdbDatabase
{
    internal static readonly string MazdaParameterUniqueIdPrefix;
    internal static readonly string AbbreviatedMazdaName = "MZ";
    static readonly string MazdaVehicleParameterTableName;
    static readonly string MazdaDTCTableName;

    internal MazdaDatabase(string databasePath) : base(databasePath)
    {
    }

    internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new MazdaVehicle(year, make, model, option);

    internal override Version GetSoftwareVersion() => SoftwareVersion;

    internal static Version SoftwareVersion
    {
        get
        {
            // A short version with no build part, such as "3", gives build 0, so the version
            // becomes major.3.0; a non-numeric part also gives 0.
            GetSoftwareReleaseAndBuildNumbers(RuntimeConstants.SoftwareShortVersion, out int releaseNumber, out int buildNumber);

            var softwareVersion = new Version(RuntimeConstants.SoftwareMajorVersion, releaseNumber, buildNumber);

            return softwareVersion;
        }
    }
}

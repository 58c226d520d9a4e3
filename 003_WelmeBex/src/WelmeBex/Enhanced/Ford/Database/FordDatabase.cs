/*
 * Ford's MDB database makes FordVehicle instances and reports the software version for the
 * compatibility check. IsDatabaseCompatible compares the major version against the database's.
 */
using WelmeBex.Enhanced.Ford.Tables;
using System;

namespace WelmeBex.Enhanced.Ford.Database;

internal partial class FordDatabase : MdbDatabase
{
    internal static readonly string MdxParameterUniqueIdPrefix;

    internal FordDatabase(string databasePath) : base(databasePath)
    {
    }

    internal override Common.Vehicle CreateVehicle(int year, string make, string model, string option) => new FordVehicle(year, make, model, option);

    internal override Version GetSoftwareVersion() => SoftwareVersion;

    internal static Version SoftwareVersion
    {
        get
        {
            GetSoftwareReleaseAndBuildNumbers(RuntimeConstants.SoftwareShortVersion, out int releaseNumber, out int buildNumber);

            // The version is rebuilt on each read; a runtime major of 5 with the short version
            // "2.17" gives 5.2.17.
            var softwareVersion = new Version(RuntimeConstants.SoftwareMajorVersion, releaseNumber, buildNumber);

            return softwareVersion;
        }
    }
}

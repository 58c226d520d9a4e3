using System;
using System.IO;
using WelmeBex.Core.Logging;
using WelmeBex.DtcDatabase.Database;

namespace WelmeBex.OBD2.TroubleCodes;

internal partial class DtcDescriptionProvider : IDtcDescriptionProvider, IDisposable
{
    private readonly IScanToolConfigurationProvider scanToolConfigurationProvider;
    private readonly IMessageLogService messageLogService;
    private DtcDatabase.Database.DtcDatabase dtcDatabase;
    /// <summary>
    /// Static, so the initialized state is shared by every provider instance in the process, not
    /// tracked per object.
    /// </summary>
    static private bool isDatabaseInitialized;

    /// <summary>
    /// The database and its manifest both sit in the preferences folder, so the two paths always
    /// resolve to the same directory.
    /// </summary>
    private string DatabasePath => Path.Combine(Core.Preferences.Preferences.GetPreferencesFolder(), "ScanTool_DTCBase.db");
    private string ManifestPath => Path.Combine(Core.Preferences.Preferences.GetPreferencesFolder(), "manifest.json");
}

/*
 * Looks up trouble-code descriptions in a database file in the preferences folder, and rebuilds
 * that file when the JSON manifest beside it doesn't match this assembly's version and the
 * database signature. A static flag makes that check run once per process, and a lock on the type
 * guards it. Each instance then opens its own database object on first lookup, and Dispose
 * releases it.
 */
using System;
using System.IO;
using System.Text.Json;
using WelmeBex.Core.Logging;
using WelmeBex.DtcDatabase;
using WelmeBex.DtcDatabase.Database;

namespace WelmeBex.OBD2.TroubleCodes;

internal partial class DtcDescriptionProvider : IDtcDescriptionProvider, IDisposable
{
    private readonly IScanToolConfigurationProvider scanToolConfigurationProvider;
    private readonly IMessageLogService messageLogService;
    private DtcDatabase.Database.DtcDatabase dtcDatabase;
    /// <summary>
    /// Static, so the manifest check is shared by every instance in the process; it is only read
    /// and set inside the type lock below.
    /// </summary>
    static private bool isDatabaseInitialized;

    private string DatabasePath => Path.Combine(Core.Preferences.Preferences.GetPreferencesFolder(), "ScanTool_DTCBase.db");
    private string ManifestPath => Path.Combine(Core.Preferences.Preferences.GetPreferencesFolder(), "manifest.json");

    internal DtcDescriptionProvider(IScanToolConfigurationProvider scanToolConfigurationProvider, IMessageLogService messageLogService)
    {
        this.scanToolConfigurationProvider = scanToolConfigurationProvider;
        this.messageLogService = messageLogService;
    }

    /// <summary>
    /// The description of the code in the given format, or null when the database has no text for
    /// it. The database is built on first use in a process when its manifest names another version
    /// of this library or other descriptions than those shipped.
    /// </summary>
    public string GetDtcDescription(string dtc, DtcFormat dtcFormat, byte failureType)
    {
        // Locking on the type serialises the one-time rebuild and each lookup across all
        // instances, so two callers can't both delete and rebuild the file.
        lock (typeof(DtcDescriptionProvider))
        {
            if (!isDatabaseInitialized)
            {
                var manifest = new DtcDatabaseManifest
                {
                    Version = typeof(DtcDescriptionProvider).Assembly.GetName().Version.ToString(),
                    DatabaseSignature = DtcDatabase.Database.DtcDatabase.Signature
                };
                var stored = File.Exists(ManifestPath) ? JsonSerializer.Deserialize<DtcDatabaseManifest>(File.ReadAllText(ManifestPath)) : null;
                // With no manifest file, stored is null, so stored?.Version is null and differs
                // from the real version; the || then short-circuits before
                // stored.DatabaseSignature would dereference null.
                if (stored?.Version != manifest.Version || stored.DatabaseSignature != manifest.DatabaseSignature)
                {
                    // The old file goes first so Build starts from nothing; File.Delete does
                    // nothing when the file is absent.
                    File.Delete(DatabasePath);
                    using (var database = new DtcDatabase.Database.DtcDatabase(DatabasePath))
                    {
                        database.Build();
                    }
                    // Written only after Build returns, so if the build throws, the flag stays
                    // false and the next call tries again.
                    File.WriteAllText(ManifestPath, JsonSerializer.Serialize(manifest));
                }
                isDatabaseInitialized = true;
            }

            dtcDatabase ??= new DtcDatabase.Database.DtcDatabase(DatabasePath);
            return dtcDatabase.GetDescription(dtc, dtcFormat, failureType);
        }
    }

    public void Dispose()
    {
        dtcDatabase?.Dispose();
        dtcDatabase = null;
    }
}

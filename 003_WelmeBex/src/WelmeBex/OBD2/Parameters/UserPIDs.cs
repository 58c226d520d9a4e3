using System.Collections.ObjectModel;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// The user's PIDs as the settings edit them: a PID is added or replaced among the PIDs in memory
/// (UserPIDManager's) and written to the user PID folder by TrySaveToDisk, which first keeps the
/// files it replaces in a backup; a deletion is written at once.
/// </summary>
public sealed class UserPIDs
{
    /// <summary>
    /// The backup, in the folder "Backup" of the user PID folder, holds every PID of the folder
    /// before its last save, one after another: a file of several PIDs, as an import reads them.
    /// </summary>
    public const string BackupFolderName = "Backup";

    public static UserPIDs I { get; } = new();

    /// <summary>
    /// The PID selected on the settings page.
    /// </summary>
    public AdvancedUserPID Current { get; set; }

    /// <summary>
    /// The user's PIDs of the PID's manufacturer: a PID replaced in the list is replaced among the
    /// PIDs in memory.
    /// </summary>
    public IList<AdvancedUserPID> this[AdvancedUserPID pid] => new ManufacturerPids(pid.Manufacturer);

    /// <summary>
    /// The user's PIDs as they are now defined.
    /// </summary>
    public IList<PID> CurrentPids => [.. UserPIDManager.UserDefinedPIDs];

    /// <summary>
    /// Adds the PID, unless one of its id is there. A PID named as another is numbered after it
    /// ("Boost 2") when a count is added, else refused.
    /// </summary>
    public bool TryAdd(AdvancedUserPID pid, bool addCount = true)
    {
        var names = UserPIDManager.UserDefinedPIDs.Select(other => other.Name).ToHashSet();
        if (names.Contains(pid.Name))
        {
            if (!addCount)
                return false;
            int count = 2;
            while (names.Contains($"{pid.Name} {count}"))
                count++;
            pid.SetName($"{pid.Name} {count}");
        }

        return UserPIDManager.Register(pid);
    }

    public bool TryDelete(AdvancedUserPID pid) => Try(() => UserPIDManager.RemoveUserDefinedPID(pid));

    public bool TryDeleteAll() => Try(UserPIDManager.RemoveAllUserDefinedPIDs);

    /// <summary>
    /// Writes the PIDs in memory to the user PID folder in place of its files, which a backup keeps
    /// first when asked; a file of another version, which can't be read, is left as it is. False
    /// when the folder can't be written.
    /// </summary>
    public bool TrySaveToDisk(bool createBackup = true) => Try(() =>
    {
        var files = Directory.GetFiles(UserPIDManager.UserDefinedPIDPath, "*" + UserPIDManager.FileExtension)
            .Select(file => (file, pid: UserPIDManager.ReadOfThisVersion(file))).Where(read => read.pid != null).ToList();
        if (createBackup && files.Count > 0)
        {
            string backup = Directory.CreateDirectory(Path.Combine(UserPIDManager.UserDefinedPIDPath, BackupFolderName)).FullName;
            UserPIDManager.Save([.. files.Select(read => read.pid)], Path.Combine(backup, "UserPIDs" + UserPIDManager.FileExtension));
        }

        foreach (var (file, _) in files)
            File.Delete(file);
        foreach (UserPID pid in UserPIDManager.UserDefinedPIDs)
            UserPIDManager.Save(pid);
    });

    /// <summary>
    /// The PIDs of a file, one after another as a PID file or a backup holds them; null when the
    /// file can't be read.
    /// </summary>
    public Task<IList<AdvancedUserPID>> TryReadPidsAsync(Stream stream) => Task.Run(() =>
    {
        try
        {
            var reader = new BinaryReader(stream);
            var pids = new List<AdvancedUserPID>();
            while (stream.Position < stream.Length)
                pids.Add(UserPIDManager.Read(reader));
            return (IList<AdvancedUserPID>)pids;
        }
        catch (Exception)
        {
            return null;
        }
    });

    private static bool Try(Action action)
    {
        try
        {
            action();
            return true;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException or InvalidOperationException)
        {
            return false;
        }
    }

    private sealed class ManufacturerPids(string manufacturer)
        : Collection<AdvancedUserPID>([.. UserPIDManager.UserDefinedPIDs.OfType<AdvancedUserPID>().Where(pid => pid.Manufacturer == manufacturer)])
    {
        protected override void SetItem(int index, AdvancedUserPID item)
        {
            UserPIDManager.Unregister(this[index]);
            UserPIDManager.Register(item);
            base.SetItem(index, item);
        }
    }
}

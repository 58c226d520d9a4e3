using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Utilities;

/// <summary>
/// The polling priority the user gave each PID, by the bytes that request it, kept in a file of
/// the app data folder; a PID given none keeps the priority it was defined with.
/// </summary>
public class FastOrSlowPIDs
{
    private readonly Dictionary<string, UpdatePriority> priorities = [];
    private string filePath;

    /// <summary>
    /// Reads the priorities saved in the file, one "bytes=priority" a line; none when there is no file.
    /// </summary>
    public void Load(string filePath)
    {
        this.filePath = filePath;
        priorities.Clear();
        if (!File.Exists(filePath))
            return;

        foreach (var entry in File.ReadAllLines(filePath).Select(line => line.Split('=')))
        {
            if (entry.Length == 2 && Enum.TryParse(entry[1], out UpdatePriority priority))
                priorities[entry[0]] = priority;
        }
    }

    public UpdatePriority GetPriorityForPID(byte[] partialPidBytes) =>
        priorities.TryGetValue(Convert.ToHexString(partialPidBytes), out var priority) ? priority
            : DataInitialization.GetMonitoredPIDs().FirstOrDefault(pid => pid.PartialPidBytes.SequenceEqual(partialPidBytes))?.Priority ?? UpdatePriority.Unknown;

    public uint GetSchedulingPriorityForPID(byte[] partialPidBytes) => (uint)GetPriorityForPID(partialPidBytes);

    public void UpdatePriorityForPID(byte[] partialPidBytes, UpdatePriority priority) => priorities[Convert.ToHexString(partialPidBytes)] = priority;

    /// <summary>
    /// Writes the priorities to the file they were loaded from; false when it can't be written.
    /// </summary>
    public bool Save()
    {
        try
        {
            File.WriteAllLines(filePath, priorities.Select(entry => $"{entry.Key}={entry.Value}"));
            return true;
        }
        catch (Exception ex) when (ex is IOException or UnauthorizedAccessException or ArgumentException)
        {
            return false;
        }
    }
}

/*
 * Holds one past change to a vehicle coding. The constructor copies the name, previous setting,
 * new setting and time from a history record, and the item then exposes them read-only. Only the
 * group name can change afterwards. It is set from inside the assembly so that lists can group
 * entries through IGroupableItem.
 */
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// Represents a single historical entry made for a single Customize History item
/// </summary>
public class CustomizeHistoryItem : IGroupableItem
{
    string groupName;

    readonly string name;
    readonly string previousSetting;
    readonly string newSetting;
    readonly string time;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal CustomizeHistoryItem(VehicleEnhancedCodingHistoryItem historyItem)
    {
        name = historyItem.Name;
        previousSetting = historyItem.PreviousSetting;
        newSetting = historyItem.NewSetting;
        time = historyItem.Time;
    }

    /// <summary>
    /// Starts null. The owner sets it after construction to place the entry in a group.
    /// </summary>
    public string GroupName
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => groupName;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal set => groupName = value;

    }
    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => name;
    }
    public string PreviousSetting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => previousSetting;
    }
    public string NewSetting
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => newSetting;
    }
    public string Time
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => time;
    }
}

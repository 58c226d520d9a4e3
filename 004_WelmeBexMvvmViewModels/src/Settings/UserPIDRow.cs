using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Parameters;

namespace WelmeBex.Mvvm.ViewModels.Settings;

/// <summary>
/// One displayed row wrapping a user-defined PID; GroupName keys the row's group in grouped lists.
/// </summary>
public class UserPIDRow : ObservableViewModel, IGroupableItem
{
    /// <summary>
    /// Starts empty; the owner assigns the group key, which is not derived from the PID here.
    /// </summary>
    private string groupName = string.Empty;
    private readonly AdvancedUserPID pid;

    internal UserPIDRow(AdvancedUserPID pid)
    {
        this.pid = pid;
    }

    /// <inheritdoc />
    public string GroupName
    {
        get => this.groupName;
        internal set => this.TrySetProperty(ref this.groupName, value);
    }

    /// <summary>
    /// Gets the name of the PID specified by this row
    /// </summary>
    public string Name => this.pid.Name;

    /// <summary>
    /// Gets the manufacturer of the PID specified by this row
    /// </summary>
    public string Manufacturer => this.pid.Manufacturer;

    /// <summary>
    /// Gets the category of the PID specified by this row
    /// </summary>
    public string Category => this.pid.Category;

    /// <summary>
    /// Gets the unique id of the PID specified by this row
    /// </summary>
    public string UniqueId => this.pid.UniqueId.Value;

    /// <summary>
    /// Gets the PID for this row
    /// </summary>
    internal AdvancedUserPID PID => this.pid;

    /// <summary>
    /// Raises change notification for all properties, used after the wrapped PID data changes.
    /// </summary>
    internal void Refresh()
    {
        this.OnPropertyChanged((string)null);
    }
}

using WelmeBex.Mvvm.Core.Primitives;

namespace WelmeBex.AppCore.Help;

/// <summary>
/// Represents a help topic.
/// </summary>
public class HelpTopic : IGroupableItem
{
    /// <summary>
    /// The item name.
    /// </summary>
    private readonly string name;

    /// <summary>
    /// The menu item path.
    /// </summary>
    private readonly string path;

    /// <summary>
    /// The indicator for whether or not item is the first item.
    /// </summary>
    private bool isFirstItem;

    /// <summary>
    /// The indicator for whether or not item is the last item.
    /// </summary>
    private bool isLastItem;

    /// <summary>
    /// The group name.
    /// </summary>
    private string groupName;

    /// <summary>
    /// Initializes a new instance of the <see cref="HelpTopic"/> class.
    /// </summary>
    /// <param name="name">The item name.</param>
    /// <param name="path">The menu item path.</param>
    internal HelpTopic(string name, string path)
    {
        // Name and path are fixed here; the grouping fields below stay unset until code in this
        // assembly assigns them.
        this.name = name;
        this.path = path;
    }

    /// <summary>
    /// Gets the item name.
    /// </summary>
    public string Name => this.name;

    /// <summary>
    /// Gets the menu item path.
    /// </summary>
    public string Path => this.path;

    /// <summary>
    /// Gets or sets the indicator for whether or not item is the first item.
    /// </summary>
    public bool IsFirstItem
    {
        // The setter is internal, so only code in this assembly decides which topic is first or
        // last in its group.
        get => this.isFirstItem;
        internal set => this.isFirstItem = value;
    }

    /// <summary>
    /// Gets or sets the indicator for whether or not item is the last item.
    /// </summary>
    public bool IsLastItem
    {
        get => this.isLastItem;
        internal set => this.isLastItem = value;
    }

    /// <summary>
    /// Gets or sets the group name.
    /// </summary>
    public string GroupName
    {
        // This holds null until assigned, even though the type is declared non-nullable.
        get => this.groupName;
        internal set => this.groupName = value;
    }
}

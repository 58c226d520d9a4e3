/*
 * Holds the details of a segmented view selection change: the kind of change, the previous and new
 * items, whether the user made it, and whether anything is selected now. The three-argument
 * constructor calls the one-argument constructor, which works out IsSelected from whether a new
 * item exists.
 */
using System;

namespace OBDFusion.Views;

#nullable enable

/// <summary>
/// Extended arguments for tracking when the segmented layout is changed
/// </summary>
public class SelectedSegmentChangedEventArgs : EventArgs
{
    /// <summary>
    /// Set only by the constructors and read through IsSelected.
    /// </summary>
    private readonly bool isSelected;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal SelectedSegmentChangedEventArgs(bool isSelected)
    {
        this.isSelected = isSelected;
    }

    public enum ChangeType
    {
        Other,
        UserSelected,
        UnSelected
    }

    /// <summary>
    /// Passes selectedItem != null to the other constructor; for example, clearing the selection
    /// with a null selectedItem gives IsSelected false.
    /// </summary>
    internal SelectedSegmentChangedEventArgs(ChangeType changeType, ISegmentedViewItem? previousItem, ISegmentedViewItem? selectedItem)
        : this(selectedItem != null)
    {
        Change = changeType;
        PreviousItem = previousItem;
        SelectedItem = selectedItem;
    }

    /// <summary>
    /// Fixed at construction; a separate value from ChangedByUser, which can still be set later.
    /// </summary>
    public ChangeType Change { get; }

    public ISegmentedViewItem? PreviousItem { get; }

    public ISegmentedViewItem? SelectedItem { get; }

    /// <summary>
    /// Whether the user's tap made the change.
    /// </summary>
    public bool ChangedByUser { get; set; }

    public bool IsSelected
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => this.isSelected;
    }
}

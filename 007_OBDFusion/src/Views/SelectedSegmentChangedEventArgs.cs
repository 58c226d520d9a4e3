using System;

namespace OBDFusion.Views;

#nullable enable

/// <summary>
/// Extended arguments for tracking when the segmented layout is changed
/// </summary>
public class SelectedSegmentChangedEventArgs : EventArgs
{
    /// <summary>
    /// Set once in the constructor; the args are immutable after they are raised.
    /// </summary>
    private readonly bool isSelected;

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal SelectedSegmentChangedEventArgs(bool isSelected)
    {
        this.isSelected = isSelected;
    }

    public bool IsSelected
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get => this.isSelected;
    }
}

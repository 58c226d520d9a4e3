namespace OBDFusion.Views;


/// <summary>
/// A label that adapts to large text settings
/// </summary>
public class AdaptiveLabel : global::Microsoft.Maui.Controls.Label
{
    /// <summary>
    /// Do we have large text enabled
    /// </summary>
    public bool DisplayLargeText
    {
        // Write-only: each set applies the text size at once; nothing stores the value.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set => ChangeTextSize(value);
    }

    /// <summary>
    /// Called when the large text setting changes
    /// </summary>
    /// <param name="bindable">The bindable object</param>
    /// <param name="oldValue">The old value</param>
    /// <param name="newValue">The new value</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static void OnDisplayLargeTextPropertyChanged(global::Microsoft.Maui.Controls.BindableObject bindable, object oldValue, object newValue)
    {
    }

    /// <summary>
    /// Adjusts the text size
    /// </summary>
    /// <param name="showLargeText">Whether large text should be shown</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ChangeTextSize(bool showLargeText)
    {
    }
}

namespace OBDFusion.Views;

/// <summary>
/// A button that has cursors
/// </summary>
public class Button : global::Microsoft.Maui.Controls.Button
{
    /// <summary>
    /// Handle property changes
    /// </summary>
    /// <param name="propertyName">the name of the changed property</param>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnPropertyChanged(string propertyName = null)
    {
        // Keep the base call first so MAUI's own property handling runs before anything added
        // here.
        base.OnPropertyChanged(propertyName);
    }
}

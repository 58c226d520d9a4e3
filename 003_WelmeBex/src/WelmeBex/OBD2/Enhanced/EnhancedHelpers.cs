namespace WelmeBex.OBD2.Enhanced;

/// <summary>
/// Settings of the enhanced diagnostics that hold for the whole app.
/// </summary>
public static class EnhancedHelpers
{
    /// <summary>
    /// Whether an enhanced network may be initialised for a vehicle whose enhanced diagnostics are
    /// neither loaded nor bought; off unless the app turns it on.
    /// </summary>
    public static bool AllowEnhancedInitFallback { get; set; }
}

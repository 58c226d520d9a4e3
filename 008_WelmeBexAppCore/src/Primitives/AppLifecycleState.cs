namespace WelmeBex.AppCore.Primitives
{
    /// <summary>
    /// Indicates the lifecycle state the application is in.
    /// </summary>
    public enum AppLifecycleState
    {
        /// <summary>
        /// The App's Primary window is activated.
        /// </summary>
        Activated,
        /// <summary>
        /// The app has been deactivated, but is still visible to the user.
        /// </summary>
        Deactivated,
        /// <summary>
        /// The app has been fully deactivated and is no longer being shown to the user.
        /// </summary>
        Stopped,
        /// <summary>
        /// The App has resumed from a previously destroyed state.
        /// </summary>
        Resumed,
        /// <summary>
        /// The app is being destroyed.
        /// </summary>
        Destroying,
        /// <summary>
        /// The car screen has been activated.
        /// </summary>
        CarScreenActivated,
        /// <summary>
        /// The car screen has been deactivated.
        /// </summary>
        CarScreenDeactivated
    }
}

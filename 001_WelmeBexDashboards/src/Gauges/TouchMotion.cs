using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Handle screen touches
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    internal enum TouchMotion
    {
        /// <summary>
        /// Indicates that the user touched the screen and lifted the touch.
        /// </summary>
        Up = 0,
        /// <summary>
        /// Indicates that the user is pressing down on the screen and will be moving it soon.
        /// </summary>
        Down = 1,
        /// <summary>
        /// Indicates that the user is pressing down on the screen after having touched down.
        /// </summary>
        Move = 2,
    }
}

using System.Reflection;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Represents an Alert's priority.
    /// </summary>
    [Obfuscation(Exclude = false, ApplyToMembers = true)]
    public enum AlertPriority
    {
        /// <summary>
        /// Represents a normal alert priority.
        /// </summary>
        Normal,
        /// <summary>
        /// Represents a High priority.
        /// </summary>
        High,
        /// <summary>
        /// Represents a Critical alert.
        /// </summary>
        Critical
    }
}

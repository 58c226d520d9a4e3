using WelmeBex.Enhanced.Ford.Database;
using SQLite;
using System.ComponentModel;

#pragma warning disable CA1416 // Validate platform compatibility

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// An enum to identify the type of Mitsubishi DID.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiParameterType : int
    {
        /// <summary>
        /// This indicates the provided DID is a linear DID.
        /// </summary>
        [DescriptionAttribute("Linear")]
        Linear = 0,

        /// <summary>
        /// This indicates the provided DID is a state DID.
        /// </summary>
        [DescriptionAttribute("State")]
        State = 1
    }
}

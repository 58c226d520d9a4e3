using WelmeBex.Enhanced.Ford.Database;
using SQLite;
using System.ComponentModel;
using System.Security.Cryptography;

#pragma warning disable CA1416 // Validate platform compatibility

namespace WelmeBex.Enhanced.Mitsubishi.Tables
{
    /// <summary>
    /// A converter used to convert the value found in the EnhancedBus.BaudRate column of the WheelOnDatabase
    /// into a more comprehendible BusBaudrate. All unexpected values in this database have been observed
    /// to be set to BR500.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum MitsubishiBusBaudrate : int
    {
        /// <summary>
        /// The Unknown BusBaudrate is most likely an issue with the database converter.
        /// </summary>
        [DescriptionAttribute("Unknown")]
        Unknown = -1,

        /// <summary>
        /// The 500 Kbaud communication speed.
        /// </summary>
        [DescriptionAttribute("500 Kbaud")]
        BR500K = 0,

        /// <summary>
        /// The 250 Kbaud communication speed.
        /// </summary>
        [DescriptionAttribute("250 Kbaud")]
        BR250K = 1,

        /// <summary>
        /// The 125 Kbaud communication speed.
        /// </summary>
        [DescriptionAttribute("125 Kbaud")]
        BR125K = 2
    }
}

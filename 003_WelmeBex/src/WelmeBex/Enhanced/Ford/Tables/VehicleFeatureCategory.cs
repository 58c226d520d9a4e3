using System.ComponentModel;

namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// This enum is used to group features of a vehicle together.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum VehicleFeatureCategory : int
    {
        /// <summary>
        /// Description text is the display label; None = 0 is the default for an unset value.
        /// </summary>
        [DescriptionAttribute("None")]
        None = 0,

        [DescriptionAttribute("Engine")]
        Engine = 1,

        [DescriptionAttribute("Climate Control")]
        ClimateControl = 2
    }
}

using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
    /// <summary>
    /// Specifies the type of fuel economy to display.
    /// </summary>
    [NineRays.Obfuscator.Obfuscate]
    public enum FuelDisplayType
    {
        /// <summary>
        /// Displays instantaneous fuel economy.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.InstantaneousFuelEconomyDisplay)]
        InstantFuelEconomy,

        /// <summary>
        /// Displays total fuel economy.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.TotalFuelEconomyDisplay)]
        TotalFuelEconomy,

        /// <summary>
        /// Displays instantaneous fuel rate.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.InstantaneousFuelRateDisplay)]
        FuelRate
    }
}

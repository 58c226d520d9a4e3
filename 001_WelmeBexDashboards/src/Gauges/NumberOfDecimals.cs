using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Number of decimals
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum NumberOfDecimals
    {
        /// <summary>
        /// The zero
        /// </summary>
        [Description("0")] Zero,
        /// <summary>
        /// The one
        /// </summary>
        [Description("1")] One,
        /// <summary>
        /// The two
        /// </summary>
        [Description("2")] Two,
        /// <summary>
        /// The three
        /// </summary>
        [Description("3")] Three,
        /// <summary>
        /// The four
        /// </summary>
        [Description("4")] Four,
        /// <summary>
        /// The five
        /// </summary>
        [Description("5")] Five,
    }
}

namespace WelmeBex.Dashboards.Gauges
{
    public static class NumberOfDecimalsExtensions
    {
        extension(NumberOfDecimals numberOfDecimals)
        {
            public int IntValue => (int)numberOfDecimals;
        }

        extension(NumberOfDecimals)
        {
            /// <summary>
            /// The decimal count a configuration has when its file names none.
            /// </summary>
            public static string DEFAULT_NUM_DECIMALS => "2";

            /// <summary>
            /// Counts beyond the enum's range are clamped to it.
            /// </summary>
            public static NumberOfDecimals Create(int count) =>
                (NumberOfDecimals)Math.Clamp(count, (int)NumberOfDecimals.Zero, (int)NumberOfDecimals.Five);
        }
    }
}

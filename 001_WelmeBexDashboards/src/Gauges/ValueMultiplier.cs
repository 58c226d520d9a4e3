using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Dashboards.Gauges
{
    /// <summary>
    /// Enum for value multipliers
    /// </summary>
    [Obfuscation(ApplyToMembers = true, Exclude = false)]
    public enum ValueMultiplier
    {
        /// <summary>
        /// X1
        /// </summary>
        [Description("1")]  x1 = 1,
        /// <summary>
        /// X1,000
        /// </summary>
        [Description("x10")]  TenFold = 10,
        [Description("x100")]  OneHundredFold = 100,
        [Description("x1000")]  x1000 = 1000,
        [Description("Custom")]  Custom = -1,
    }
}

namespace WelmeBex.Dashboards.Gauges
{
    public static class ValueMultiplierExtensions
    {
        extension(ValueMultiplier valueMultiplier)
        {
            /// <summary>
            /// The multiplier's text as the user sees it and as files store it.
            /// </summary>
            public string GuiString =>
                typeof(ValueMultiplier).GetField(valueMultiplier.ToString())?.GetCustomAttribute<System.ComponentModel.DescriptionAttribute>()?.Description
                ?? valueMultiplier.ToString();
        }

        extension(ValueMultiplier)
        {
            public static ValueMultiplier VALUE_MULTIPLIER_ONE => ValueMultiplier.x1;
        }
    }
}

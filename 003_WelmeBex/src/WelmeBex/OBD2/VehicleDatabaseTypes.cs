/*
 * Defines update priorities in rising order from Unknown to High, each with a localized label, and
 * the user fuel types with fixed stored numbers.
 */
using System.ComponentModel;
using System.Reflection;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Parameters;
using WelmeBex.Resources.General;

namespace WelmeBex.OBD2
{
    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum UpdatePriority
    {
        /// <summary>
        /// Members take the values 0 to 5 in order, so comparing values compares priority; Unknown
        /// is 0 and is the default.
        /// </summary>
        [GeneralResourcefulDescription(StringsKeys.PriorityUnknown)]
        Unknown,
        [GeneralResourcefulDescription(StringsKeys.PriorityVeryLow)]
        VeryLow,
        [GeneralResourcefulDescription(StringsKeys.PriorityLow)]
        Low,
        [GeneralResourcefulDescription(StringsKeys.PriorityMedium)]
        Medium,
        [GeneralResourcefulDescription(StringsKeys.PriorityMediumHigh)]
        MediumHigh,
        [GeneralResourcefulDescription(StringsKeys.PriorityHigh)]
        High
    }

    [Obfuscation(ApplyToMembers = false, Exclude = false)]
    public enum UserFuelType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no fuel type and a default value matches none of them.
        /// </summary>
        Gasoline = 1,
        [Description("E85")]
        E85 = 2,
        [Description("E100")]
        E100 = 3,
        Diesel = 4
    }
}

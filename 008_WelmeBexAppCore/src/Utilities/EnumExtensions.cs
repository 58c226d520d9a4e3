/*
 * Lists an enum's values generically and gives a value's Description attribute text, else its
 * name, which covers combined flags or undefined numbers with no matching field.
 */
using System.ComponentModel;
using System.Reflection;

namespace WelmeBex.Utilities;

public static class EnumExtensions
{
    public static T[] GetAll<T>() where T : struct, Enum => Enum.GetValues<T>();

    /// <summary>
    /// The value's description, else its name.
    /// </summary>
    public static string GetDescription(this Enum value) =>
        value.GetType().GetField(value.ToString())?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
}

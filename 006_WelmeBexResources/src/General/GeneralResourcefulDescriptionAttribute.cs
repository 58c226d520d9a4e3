using System.ComponentModel;

namespace WelmeBex.Resources.General
{
    /// <summary>
    /// A description taken from the general Strings: the text of the property named by the key,
    /// or the key itself where Strings has no such text.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GeneralResourcefulDescriptionAttribute : DescriptionAttribute
    {
        public GeneralResourcefulDescriptionAttribute(StringsKeys key)
            : base(typeof(Strings).GetProperty(key.ToString())?.GetValue(null) as string ?? key.ToString())
        {
        }
    }
}

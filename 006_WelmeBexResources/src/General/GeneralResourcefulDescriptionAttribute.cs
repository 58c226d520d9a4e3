using System;
using System.ComponentModel;

namespace WelmeBex.Resources.General
{
    /// <summary>
    /// A description whose text is the general string named by its key.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GeneralResourcefulDescriptionAttribute : DescriptionAttribute
    {
        private readonly StringsKeys key;

        public GeneralResourcefulDescriptionAttribute(StringsKeys key)
        {
            this.key = key;
        }

        public StringsKeys Key => key;

        public override string Description => Strings.Get(key.ToString()) ?? key.ToString();
    }
}

using System;
using System.ComponentModel;

namespace WelmeBex.Resources.General
{
    /// <summary>
    /// A description read from the general strings by its key, so an enum value shows in the app's
    /// language.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class GeneralResourcefulDescriptionAttribute : DescriptionAttribute
    {
        private readonly string key;

        public GeneralResourcefulDescriptionAttribute(StringsKeys key)
            : this(key.ToString())
        {
        }

        public GeneralResourcefulDescriptionAttribute(string key)
        {
            this.key = key;
        }

        /// <summary>
        /// The text of the general string named by the key, or the key itself where there is none.
        /// </summary>
        public override string Description => typeof(Strings).GetProperty(this.key)?.GetValue(null) as string ?? this.key;
    }
}

/*
 * An attribute with two public flags, AllMembers and Conditional, and no behaviour of its own.
 */
using System.Reflection;

namespace WelmeBex
{
    [Obfuscation(Exclude = true)]
    internal sealed class PreserveAttribute : System.Attribute
    {
        [Obfuscation(Exclude = true)]
        public bool AllMembers;

        [Obfuscation(Exclude = true)]
        public bool Conditional;

        public PreserveAttribute() { }
    }
}

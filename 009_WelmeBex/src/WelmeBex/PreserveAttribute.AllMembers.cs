/*
 * Declares an attribute with one public AllMembers flag, which SupportedItemBitmap sets to true.
 */
using System;

namespace WelmeBex
{
    [System.Reflection.Obfuscation( Exclude = true )]
    internal sealed partial class PreserveAttribute : System.Attribute
    {
        [System.Reflection.Obfuscation( Exclude = true )]
        public bool AllMembers;

    }
}

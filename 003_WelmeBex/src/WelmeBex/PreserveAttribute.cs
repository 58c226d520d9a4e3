/*
 * Marker attribute for code elements, with a public Conditional flag.
 */
using System;
using System.Reflection;

namespace WelmeBex;

[Obfuscation(Exclude = true)]
internal sealed class PreserveAttribute : Attribute
{
    [Obfuscation(Exclude = true)]
    public bool Conditional;
}

/*
 * Base for entries whose text begins with a key. The constructor hands all four arguments to
 * FormattedValue, then splits the text once, at the first space, into a key and a remainder held
 * in readonly fields. FlaggedEntry and ConstrainedEntry build on it.
 */
using System;
namespace Entities;

using System.Collections.Generic;
using System.Diagnostics;
using Database;
using Packaging;

internal abstract class PairedKeyBase : FormattedValue
{
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string keyPart;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private readonly string restPart;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private bool flag;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private Citation citation;
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private List<int> values;

    /// <summary>
    /// Splits only at the first space, so AB12 x y gives the key AB12 and the rest x y; null or
    /// empty text is copied to the key unchanged.
    /// </summary>
    protected PairedKeyBase(int index, string name, string description, string text) : base(index, name, description, text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            int spaceIndex = text.IndexOf(' ');
            if (spaceIndex >= 0)
            {
                keyPart = text.Substring(0, spaceIndex);
                // The length runs from just past the space to the end, so a trailing space gives
                // an empty rest and a leading space gives an empty key.
                restPart = text.Substring(spaceIndex + 1, text.Length - spaceIndex - 1);
            }
            else
            {
                // No space was found, so the whole text is the key and restPart stays null, as it
                // does for null or empty text.
                keyPart = text;
            }
        }
        else
        {
            keyPart = text;
        }
    }
}

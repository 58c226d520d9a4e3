/*
 * Checks whether a value equals one fixed StringTable name, ignoring case. If it does, the value
 * is appended to the text after one of two separators; otherwise the text is returned unchanged.
 */
using System;
using Catalog;

namespace App.Config
{
    public static class SignatureHelper
    {
        private static readonly string SignatureName = (string)StringTable.DecodeTextAt96Len8();

        public static bool IsSignature(string value)
        {
            return !string.IsNullOrEmpty(value) && string.Equals(value, SignatureName, StringComparison.OrdinalIgnoreCase);
        }

        public static string AppendSignature(string text, string value, bool useFirstSeparator)
        {
            if (!IsSignature(value))
                return text;
            // A value that differs from the stored name only in letter case still matches, and it
            // is appended with its own casing.
            return useFirstSeparator ? text + (string)StringTable.DecodeTextAt724Len18() + value : text + (string)StringTable.DecodeTextAt1154Len18() + value;
        }
    }
}

/*
 * Stores a name and a text value as a timestamped log entry whose kind is always text.
 */
using System;


namespace Records
{
    public class TimedTextEntry :
        global::Entries.TimedEntry
    {
        /// <summary>
        /// Internal, so only this assembly can create these entries; the base receives the text
        /// kind and the time.
        /// </summary>
        internal TimedTextEntry(
            global::System.String    name,
            global::System.String    text,
            global::System.DateTime  time)
            :
            base (
                global::Entries.EntryKind.Text,
                time)
        {
            Name = name;
            Text = text;
        }
    }
}

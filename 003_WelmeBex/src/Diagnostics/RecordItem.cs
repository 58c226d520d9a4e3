/*
 * A single reading made of a registry entry, some text and a numeric value. The text is trimmed at
 * construction.
 */
using SQLite;
using System;
namespace Diagnostics
{
    public class RecordItem
    {
        readonly App.Iteration.RegistryEntry entry;
        readonly string text;
        double value;
        public RecordItem(App.Iteration.RegistryEntry entry, string text, double value)
        {
            this.entry = entry;
            this.text = text;
            // A null text stays null. Whitespace-only text becomes "", and "  12.5 " becomes
            // "12.5".
            if (!string.IsNullOrEmpty(this.text))
            {
                this.text = this.text.Trim();
            }

            this.value = value;
        }
    }
}

/*
 * Extends the clear-code options with two write-only flags, each stored in its own private field.
 */
namespace WelmeBex.OBD2
{
    public class ReadCodeOptions : ClearCodeOptions
    {
        public bool ReadHistoricalCodes
        {
            set { readHistoricalCodes = value; }
        }
        bool readHistoricalCodes;
        public bool ReadCurrentCodes {
            set { readCurrentCodes = value; }
        }
        bool readCurrentCodes;
    }
}

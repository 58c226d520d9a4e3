/*
 * Holds one TimetableEntry as given, fixed after construction.
 */
namespace Transfers
{
    internal class ResultWrapper
    {
        private readonly Models.TimetableEntry entry;
        internal ResultWrapper(Models.TimetableEntry entry)
        {
            this.entry = entry;
        }
    }
}

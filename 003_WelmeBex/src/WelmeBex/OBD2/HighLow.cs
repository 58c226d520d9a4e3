/*
 * Two-level setting where Low is 0 and High is 1.
 */
namespace WelmeBex.OBD2
{
    public enum HighLow
    {
        Low = 0,
        High = 1
    };
}

namespace WelmeBex.AppCore.Services;

/// <summary>
/// The number of errors of some categories logged since the watch was added.
/// </summary>
public class ErrorWatch(IErrorService.ErrorCategories[] categories)
{
    private int errorCount;

    public int ErrorCount => errorCount;

    internal void Count(IErrorService.ErrorCategories category)
    {
        if (categories.Contains(category))
            Interlocked.Increment(ref errorCount);
    }
}

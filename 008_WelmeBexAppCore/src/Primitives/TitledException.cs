/*
 * Exception that also carries an error title, read through ErrorTitle.
 */
namespace WelmeBex.AppCore.Primitives;

public class TitledException : Exception
{
    private readonly string mErrorTitle;

    public string ErrorTitle => mErrorTitle;
}

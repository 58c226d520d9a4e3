/*
 * Carries an alert's title and message text, fixed when the object is built.
 */
namespace WelmeBex.AppCore.Primitives;

public class AlertMessage(string title, string message)
{
    private readonly string mTitle = title;
    private readonly string mMessage = message;

    public string Title => mTitle;

    public string Message => mMessage;
}

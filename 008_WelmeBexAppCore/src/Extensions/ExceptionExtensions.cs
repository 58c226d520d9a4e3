namespace WelmeBex.AppCore.Extensions;

public static class ExceptionExtensions
{
    /// <summary>
    /// The exception's type, message and stack, with its inner exceptions, for the debug output.
    /// </summary>
    public static string FormatException(this Exception exception) => exception.ToString();
}

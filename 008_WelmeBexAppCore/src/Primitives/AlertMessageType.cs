/*
 * Kinds of alert message, from none or a question to error and success.
 */
namespace WelmeBex.AppCore.Primitives;

public enum AlertMessageType
{
    None,
    Question,
    Error,
    Warning,
    Information,
    Success
}

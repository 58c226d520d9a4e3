namespace OBDFusion.Services;

/// <summary>
/// A page that asks for the status bar's colour of its own.
/// </summary>
public interface IRequestStatusBarColor
{
}

namespace OBDFusion.Services;

/// <summary>
/// A page that asks for its own status bar colour.
/// </summary>
public interface IRequestStatusBarColor
{
}

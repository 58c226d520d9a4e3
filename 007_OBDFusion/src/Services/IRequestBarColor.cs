namespace OBDFusion.Services;

/// <summary>
/// A page that asks for the navigation bar's colour of its own.
/// </summary>
public interface IRequestBarColor
{
}

namespace OBDFusion.Services;

/// <summary>
/// A page that asks for its own navigation bar colour.
/// </summary>
public interface IRequestBarColor
{
}

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Something the user changed could not be saved.
/// </summary>
public class SaveFailedException(IErrorService.ErrorCategories category, string message) : Exception(message)
{
    public IErrorService.ErrorCategories Category => category;
}

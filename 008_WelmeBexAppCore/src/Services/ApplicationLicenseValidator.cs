namespace WelmeBex.AppCore.Services;

/// <summary>
/// The application's licence check. No licence can be obtained here, so the completed check always
/// reports the application unlicensed.
/// </summary>
public class ApplicationLicenseValidator : IApplicationLicenseValidator
{
    public bool IsLicensed => false;

    public bool IsLicenseCheckComplete { get; private set; }

    public void PerformLicenseCheck()
    {
        IsLicenseCheckComplete = true;
        LicenseCheckComplete?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler LicenseCheckComplete;
}

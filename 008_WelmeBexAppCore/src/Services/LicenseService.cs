using Microsoft.Maui.ApplicationModel;

using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.Settings;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// Implements an license manager for the application.
/// </summary>
public class LicenseService : ILicenseService
{
    /// <summary>
    /// Constructor for the <see cref="LicenseService" /> class.
    /// </summary>
    /// <param name="preferences">The preferences instance.</param>
    /// <param name="applicationLicenseValidator">The application license validator.</param>
    /// <param name="navigationService">The navigation service instance.</param>
    public LicenseService(Preferences preferences, IApplicationLicenseValidator applicationLicenseValidator, INavigationService navigationService)
    {
        // Until the validator reports completion, IsLicensed and IsTermsOfUseAccepted both return
        // false.
        licenseCheckTaskCompletionSource = new();

        this.preferences = preferences;
        this.applicationLicenseValidator = applicationLicenseValidator;
        this.navigationService = navigationService;

        applicationLicenseValidator.LicenseCheckComplete += ApplicationLicenseValidator_LicenseCheckComplete;
    }

    /// <summary>
    /// A value indicating whether the application is licensed.
    /// </summary>
    public bool IsLicensed => licenseCheckTaskCompletionSource.Task.IsCompleted ? applicationLicenseValidator.IsLicensed : false;

    /// <summary>
    /// A value indicating whether the terms of use has been accepted.
    /// </summary>
    public bool IsTermsOfUseAccepted => licenseCheckTaskCompletionSource.Task.IsCompleted ? preferences.AppLicenseAgreementVersionSetting >= LicenseAgreementVersion : false;

    public bool Ready => licenseCheckTaskCompletionSource.Task.IsCompleted;

    /// <summary>
    /// An application that is not licensed has an expired licence.
    /// </summary>
    public LicenseInfo LicenseInfo => new(Expired: !IsLicensed, Type: LicenseType.Pro);

    public event EventHandler? LicenseReady;

    /// <summary>
    /// A value indicating whether the terms of use are being displayed.
    /// </summary>
    public bool IsDisplayingTermsOfUse { get; private set; }

    /// <summary>
    /// Sets the terms of use accepted.
    /// </summary>
    public void SetTermsOfUseAccepted()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Storing the current agreement version records acceptance; raising
            // LicenseAgreementVersion asks users again.
            preferences.AppLicenseAgreementVersionSetting = LicenseAgreementVersion;

            IsDisplayingTermsOfUse = false;

            // SetResult throws if called twice on the same source, so acceptance must complete
            // each display only once.
            licenseAgreementDisplayTaskCompletionSource!.SetResult();
        });
    }

    /// <summary>
    /// Runs the licence check once and waits for it; true when the application is licensed.
    /// </summary>
    public async Task<bool> CheckLicensingAsync()
    {
        if (!applicationLicenseValidator.IsLicenseCheckComplete)
        {
            applicationLicenseValidator.PerformLicenseCheck();
        }

        await licenseCheckTaskCompletionSource.Task;

        return IsLicensed;
    }

    /// <summary>
    /// As CheckLicensingAsync, then waits until a licensed user has accepted the terms of use that
    /// the completed check shows.
    /// </summary>
    public async Task<bool> CheckLicensingAndWaitAsync()
    {
        bool isLicensed = await CheckLicensingAsync();

        while (isLicensed && !IsTermsOfUseAccepted)
        {
            await Task.Delay(100);
        }

        return isLicensed;
    }

    private async Task<bool> DisplayLicenseAgreementAsync()
    {
        if (IsTermsOfUseAccepted)
        {
            return true;
        }

        // A fresh source is created per display so each prompt is awaited independently.
        licenseAgreementDisplayTaskCompletionSource = new();

        MainThread.BeginInvokeOnMainThread(() =>
        {
            IsDisplayingTermsOfUse = true;

            navigationService.DisplayLicenseAgreement(SetTermsOfUseAccepted);
        });

        await licenseAgreementDisplayTaskCompletionSource!.Task;

        return true;
    }

    private void ApplicationLicenseValidator_LicenseCheckComplete(object? sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (applicationLicenseValidator!.IsLicensed && !IsTermsOfUseAccepted)
            {
                // The license check is marked complete before the agreement is shown, so callers
                // waiting on it are not held up by the prompt.
                licenseCheckTaskCompletionSource.SetResult();
                LicenseReady?.Invoke(this, EventArgs.Empty);

                await DisplayLicenseAgreementAsync();
            }
            else
            {
                // The license check source may only be completed once; a second completion event
                // would throw here.
                licenseCheckTaskCompletionSource.SetResult();
                LicenseReady?.Invoke(this, EventArgs.Empty);
            }
        });
    }

    private const int LicenseAgreementVersion = 6;

    private readonly Preferences preferences;
    private readonly IApplicationLicenseValidator applicationLicenseValidator;
    private readonly INavigationService navigationService;
    private readonly TaskCompletionSource licenseCheckTaskCompletionSource;

    private TaskCompletionSource? licenseAgreementDisplayTaskCompletionSource;
}

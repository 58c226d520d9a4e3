using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// ILicenseService
/// </summary>
public interface ILicenseService
{
    /// <summary>
    /// Gets a value indicating whether this instance is licensed.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is licensed; otherwise, <c>false</c>.
    /// </value>
    bool IsLicensed { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets a value indicating whether this instance is terms of use accepted.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is terms of use accepted; otherwise, <c>false</c>.
    /// </value>
    bool IsTermsOfUseAccepted { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// Gets a value indicating whether this instance is displaying terms of use.
    /// </summary>
    /// <value>
    /// <c>true</c> if this instance is displaying terms of use; otherwise, <c>false</c>.
    /// </value>
    bool IsDisplayingTermsOfUse { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// True once the licence check has completed; LicenseReady is raised then.
    /// </summary>
    bool Ready { get; }

    /// <summary>
    /// The licence the completed check found.
    /// </summary>
    LicenseInfo LicenseInfo { get; }

    event EventHandler LicenseReady;

    /// <summary>
    /// Sets the terms of use accepted.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetTermsOfUseAccepted();

    /// <summary>
    /// Checks the licensing.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<bool> CheckLicensingAsync();

    /// <summary>
    /// Checks the licensing and wait.
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    Task<bool> CheckLicensingAndWaitAsync();
}

using System;

namespace WelmeBex.AppCore.Services
{
    /// <summary>
    /// Determines if an application has been licensed and optionally notifies
    /// whenever a license check has completed.
    /// </summary>
    public interface IApplicationLicenseValidator
    {
        /// <summary>
        /// Indicates that the application has been licensed.
        /// </summary>
        bool IsLicensed { get; }
        /// <summary>
        /// Indicates the license check has been completed.
        /// </summary>
        bool IsLicenseCheckComplete { get; }
        /// <summary>
        /// Performs the license check.
        /// </summary>
        void PerformLicenseCheck();
        /// <summary>
        /// Notifies a subscriber when the license check has completed.
        /// </summary>
        event EventHandler LicenseCheckComplete;
    }
}

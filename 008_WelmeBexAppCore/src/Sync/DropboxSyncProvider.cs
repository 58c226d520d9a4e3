using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Dropbox.Api;
using Dropbox.Api.Files;
using WelmeBex.OBD2.Logging;
using WelmeBex.Resources.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.Sync;
using File = System.IO.File;

#nullable enable

namespace WelmeBex.AppCore.Sync;

/// <summary>
/// DropboxSyncProvider
/// </summary>
public abstract partial class DropboxSyncProvider : CloudSyncProvider, IRequireAuthentication
{
    /// <summary>
    /// Gets or sets a value indicating whether [synchronize CSV logs].
    /// </summary>
    /// <value>
    /// <c>true</c> if [synchronize CSV logs]; otherwise, <c>false</c>.
    /// </value>
    public override bool SyncCsvLogs
    {
        // Setting this property always throws, so callers must not try to turn on CSV log syncing
        // for this provider.
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { throw new NotSupportedException("Not supported with this cloud provider."); }
    }

    /// <summary>
    /// Initializes the core.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SuppressMessage("Major Code Smell", "S2486:Generic exceptions should not be ignored", Justification = "<Pending>")]
    private void InitializeCore()
    {
        // Any exception from Initialize is logged and swallowed here, so a cancelled browser login
        // does not crash the caller, and IsInitialized may still be false afterwards.
        try
        {
            if (!IsInitialized)
            {
                Initialize();
            }
        }
        catch (Exception ex)
        {
            //this will throw an exception if the user has closed the browser without connecting properly
            this.LogError(ex, Strings.Exception_CloudSyncConnectCancelled);
        }
    }

    #region IRequireAuthentication

    /// <summary>
    /// Ensures the initialized and login.
    /// </summary>
    /// <exception cref="SyncroApiException">Cancelled login to Dropbox - 
    /// or - 
    /// Failed to log into Dropbox.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    [SuppressMessage("Major Code Smell", "S108:Nested blocks of code should not be left empty", Justification = "<Pending>")]
    private void EnsureInitializedAndLoggedIn()
    {
        // Initialization runs before any login attempt because connecting relies on an initialized
        // provider.
        EnsureInitialized();

        try
        {
            // Connect is only called when not already connected, so a repeat call with a live
            // connection does not prompt the user to sign in again.
            if (this.IsConnected == false)
            {
                // The try/finally makes sure the connection dialog is closed whether Connect
                // succeeds or throws, so a failed or cancelled login never leaves it open.
                try
                {
                    this.LogInformation("Starting to connect to Dropbox...");
                    // Connect blocks while the user signs in through the browser, and it can throw
                    // if the browser is closed before the sign-in finishes.
                    Connect(); // this opens a browser
                }
                finally
                {
                    //Ensure the dialog is closed
                    CloseCloudSyncConnectionDialog();
                }
            }
        }
        catch (Exception ex)
        {
            this.LogError(ex, Strings.Exception_CloudSyncFailedToLogIn);
            // Every connection failure reaches callers as a SyncroApiException that wraps the
            // original exception, so callers only need to catch that one type.
            throw new SyncroApiException(Strings.Exception_CloudSyncFailedToLogIn, ex);
        }

        //success!
        WriteNextPendingLogMessage();
    }

    /// <summary>
    /// Dropbox authentication result.
    /// </summary>
    protected class DropboxAuthenticationResult
    {
        /// <summary>
        /// Gets or sets the authorization code.
        /// </summary>
        /// <value>
        /// The code.
        /// </value>
        public required string Code { get; init; }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>
        /// The state.
        /// </value>
        public required string State { get; init; }
    }

    /// <summary>
    /// Dropbox user login
    /// </summary>
    private class DropboxUserLogin
    {
        /// <summary>
        /// Gets or sets the access token.
        /// </summary>
        /// <value>
        /// The access token.
        /// </value>
        internal string? AccessToken { get; init; }

        /// <summary>
        /// Gets or sets the refresh token.
        /// </summary>
        /// <value>
        /// The refresh token.
        /// </value>
        internal required string RefreshToken { get; init; }

        /// <summary>
        /// Gets or sets when the access token expires.
        /// </summary>
        /// <value>
        /// The expires at.
        /// </value>
        internal DateTime? ExpiresAt { get; init; }
    }
    #endregion
}

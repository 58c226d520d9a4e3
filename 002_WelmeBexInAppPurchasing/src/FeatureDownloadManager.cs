using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Json;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using WelmeBex.Core.Logging;
using WelmeBex.WebServices;
using WelmeBex.WebServices.InAppPurchasing;

namespace WelmeBex.InAppPurchasing
{   
    /// <summary>
    /// Event args for the event raised while purchases are being verified
    /// </summary>
    public partial class VerifyingPurchasesEventArgs : EventArgs
    {
        /// <summary>
        /// The same list instance is shared with the caller, so later changes to it are visible to
        /// subscribers.
        /// </summary>
        private readonly List<string> _productIdentifiers;

        /// <summary>
        /// Event args for the event raised while purchases are being verified
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VerifyingPurchasesEventArgs(List<string> productIdentifiers)
        {
            _productIdentifiers = productIdentifiers;
        }

        /// <summary>
        /// The product identifiers that are being verified
        /// </summary>
        public List<string> ProductIdentifiers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _productIdentifiers;
        }
    }


    /// <summary>
    /// Manages downloads of feature content that is downloaded from our web services
    /// after the user has made an associated in-app purchase (i.e "SelectedCodes")
    /// </summary>
    [SupportedOSPlatform("maccatalyst10.0")]
    [SupportedOSPlatform("ios10.0")]
    public static class FeatureDownloadManager
    {
        /// <summary>
        /// Format string for building the URL of versioned feature metadata for several features.
        /// </summary>
        private static readonly string MultipleFeatureVersionBaseUrlFormatString;

        /// <summary>
        /// Header name sent with AuthHeaderValue on each request to the feature endpoint.
        /// </summary>
        private static readonly string AuthHeaderKey;

        /// <summary>
        /// This proxies our real server endpoint that hides our sensitive data.
        /// After this call, URLs in the response will be on the production storage rather than this proxied version.
        /// </summary>
        private static readonly string FeatureDownloadUrl;

        /// <summary>
        /// Do not dispose this instance until the developer is done downloading feature images;
        /// this instance should _NEVER_ be disposed by a developer.
        /// </summary>
        private static HttpClient HttpClient
        {
            // One client is shared for the whole process; disposing it would break every later
            // download.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
        
        /// <summary>
        /// Kept outside source strings and attached as a request header; never log it.
        /// </summary>
        private static string AuthHeaderValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}

using System.Runtime.CompilerServices;

namespace WelmeBex.InAppPurchasing
{
    /// <summary>
    /// Configuration for retrieving downloadable content for a feature from our web services
    /// </summary>
    public class FeatureDownloadConfiguration : FeatureVersionConfiguration
    {
        /// <summary>
        /// Both values are readonly, so they cannot change once the configuration is built.
        /// </summary>
        private readonly string _featureIdentifier;
        private readonly string _localFileDirectory;

        /// <summary>
        /// Configuration for retrieving downloadable content for a feature from our web services
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal FeatureDownloadConfiguration(string featureIdentifier, string localFileDirectory, string channel = null)
            : base(channel)
        {
            _featureIdentifier = featureIdentifier;
            _localFileDirectory = localFileDirectory;
        }

        /// <summary>
        /// Feature identifier used as the hash key in the features.json metadata file
        /// that determines the download URL for the feature
        /// </summary>
        internal string FeatureIdentifier
        {
            // Must match a key in features.json exactly, otherwise no download URL can be
            // resolved.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _featureIdentifier;
        }

        #region Local store settings
        /// <summary>
        /// Directory where downloaded assets are stored on the device
        /// </summary>
        internal string LocalFileDirectory
        {
            // Downloaded assets are written under this directory, so changing it leaves earlier
            // downloads behind.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _localFileDirectory;
        }
        #endregion
    }
}

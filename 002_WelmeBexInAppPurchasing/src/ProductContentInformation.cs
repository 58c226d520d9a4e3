/*
 * Holds what is known about one product's content on disk. The identifier and location are fixed
 * at construction, while the version, dates, paths and existence flags are assigned afterwards.
 * Most of those values are write-only here; the type reads back only ContentVersion, the two UTC
 * dates, and DatabaseAndManifestExists, which combines the two existence flags.
 */
namespace WelmeBex.InAppPurchasing
{
    internal class ProductContentInformation
    {
        private readonly string productId;
        private readonly ProductContentLocation location;
        private string manifestVersion;
        private string sharedManifestVersion;
        private bool usesSharedDatabase;
        private bool manifestExists;
        private bool databaseExists;
        private string dbPath;
        private string manifestPath;
        private string sharedManifestPath;

        internal ProductContentInformation(string productIdentifier, ProductContentLocation contentLocation)
        {
            productId = productIdentifier;
            location = contentLocation;
        }

        internal string ProductIdentifier => productId;

        internal ProductContentLocation ContentLocation => location;

        internal string ContentVersion { get; set; }

        /// <summary>
        /// The UTC meaning comes only from the name; nothing here converts or checks DateTimeKind.
        /// </summary>
        internal DateTime DateContentVersionLastQueriedUtc { get; set; }

        internal DateTime DateContentVersionLastUpdatedUtc { get; set; }

        internal string ManifestVersion
        {
            set => manifestVersion = value;
        }

        internal string SharedManifestVersion
        {
            set => sharedManifestVersion = value;
        }

        internal bool UsesSharedDatabase
        {
            set => usesSharedDatabase = value;
        }

        internal bool ManifestExists
        {
            set => manifestExists = value;
        }

        internal bool DatabaseExists
        {
            set => databaseExists = value;
        }

        internal string DatabasePath
        {
            set => dbPath = value;
        }

        internal string ManifestPath
        {
            set => manifestPath = value;
        }

        internal string SharedManifestPath
        {
            set => sharedManifestPath = value;
        }

        /// <summary>
        /// False until both DatabaseExists and ManifestExists have been set to true, so a new
        /// instance reports false.
        /// </summary>
        internal bool DatabaseAndManifestExists => databaseExists && manifestExists;
    }
}

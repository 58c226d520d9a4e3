using System.Runtime.CompilerServices;
using WelmeBex.Utilities.Services;

namespace WelmeBex.InAppPurchasing;

public abstract class InAppPurchaseFileUtilitiesBase
{
	private readonly string intermediateDownloadDirectory;

	internal static readonly string ManifestFile;

	private readonly string persistedContentDirectory;

	private readonly ISharedDatabaseVerifier sharedDatabaseVerifier;

	private Dictionary<string, ProductContentInformation> productIdentifierContentInformationByProductIdentifier;

	protected readonly object fileDirectorySyncLock;

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal abstract void ExtractDownloadedFeature(string productIdentifier);

	internal string IntermediateDownloadDirectory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	internal string PersistedContentDirectory
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	internal ISharedDatabaseVerifier SharedDatabaseVerifier
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected InAppPurchaseFileUtilitiesBase(ISharedDatabaseVerifier sharedDatabaseVerifier, IDirectoryService directoryService)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void ExcludeFileFromBackup(string fileNameAndPath)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void LoadProductContentInformationFromFile()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void loadProductIdentifierVersionsFromFilesForDirectory(ProductContentLocation productContentLocation, Dictionary<string, ProductContentInformation> productContentInformationDictionary)
	{
		// Each "*.feature" file is one product; its identifier is the file name without extension,
		// and its version is read from a sibling ".contentversion" file.
		string[] files = Directory.GetFiles(productContentLocation.Path, "*.feature");
		foreach (string text in files)
		{
			DateTime dateContentVersionLastQueriedUtc = File.GetLastAccessTimeUtc(text);
			DateTime dateContentVersionLastUpdatedUtc = File.GetLastWriteTimeUtc(text);
			// A write time of DateTime.MinValue counts as unknown, and both dates are set to now.
			if (dateContentVersionLastUpdatedUtc == DateTime.MinValue)
			{
				dateContentVersionLastQueriedUtc = DateTime.UtcNow;
				dateContentVersionLastUpdatedUtc = DateTime.UtcNow;
			}
			ProductContentInformation productContentInformation = new ProductContentInformation
			{
				ProductIdentifier = Path.GetFileNameWithoutExtension(text),
				ProductContentLocation = productContentLocation,
				ContentVersion = VehicleManager.FileSystemRetriever($"{text}.contentversion", doNotLog: false, "RetrieveContentVersionFailedMessage".Resx()) ?? "?",
				DateContentVersionLastQueriedUtc = dateContentVersionLastQueriedUtc,
				DateContentVersionLastUpdatedUtc = dateContentVersionLastUpdatedUtc
			};
			// The manifest entry, matched ignoring case, also sets the manifest version on
			// VehicleManager.
			if (productContentInformation.ProductIdentifier.Equals(ManifestFile, StringComparison.CurrentCultureIgnoreCase))
			{
				VehicleManager.ManifestContentVersion = productContentInformation.ContentVersion;
			}
			// Assigning by indexer lets a later file with the same identifier replace an earlier
			// entry without throwing.
			productContentInformationDictionary[productContentInformation.ProductIdentifier] = productContentInformation;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void reloadContentVersionsForProductIdentifier(string productIdentifier, ProductContentLocation productContentLocation, Dictionary<string, ProductContentInformation> productContentInformationDictionary)
	{
		string path = Path.Combine(productContentLocation.Path, productIdentifier + ".feature");
		// Reloading requires that the feature file exists; a missing file throws
		// FileNotFoundException with its path. The query and update dates are not set here.
		if (path.CheckIfFileExists())
		{
			productContentInformationDictionary[productIdentifier] = new ProductContentInformation
			{
				ProductIdentifier = Path.GetFileNameWithoutExtension(path),
				ProductContentLocation = productContentLocation,
				ContentVersion = VehicleManager.FileSystemRetriever($"{path}.contentversion", doNotLog: false, "RetrieveContentVersionFailedMessage".Resx()) ?? "?"
			};
			return;
		}
		throw new FileNotFoundException("Content version file could not be reloaded because file " + path + " does not exist.", path);
	}
}

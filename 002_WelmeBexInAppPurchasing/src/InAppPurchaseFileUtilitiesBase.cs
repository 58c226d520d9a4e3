/*
 * Keeps add-on content on disk in two directories under the app data directory: AddOns/Downloads
 * for intermediate content and AddOns/Content for persisted, unlocked content. Each product is a
 * file named after its identifier with a .feature extension, next to a .feature.contentversion
 * sidecar that holds its version. An in-memory dictionary maps identifiers to their content
 * information. LoadProductContentInformationFromFile rebuilds that dictionary from both
 * directories, UnlockProduct moves a product into the persisted directory and
 * RemoveUnlockForProduct deletes it, each under fileDirectorySyncLock.
 */
using System.Runtime.CompilerServices;
using WelmeBex.Utilities.Services;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.InAppPurchasing;

public abstract class InAppPurchaseFileUtilitiesBase
{
	private readonly string intermediateDownloadDirectory;

	/// <summary>
	/// Identifier of the manifest product; loading it also sets
	/// VehicleManager.ManifestContentVersion.
	/// </summary>
	internal static readonly string ManifestFile = "Manifest";

	private readonly string persistedContentDirectory;

	private readonly ISharedDatabaseVerifier sharedDatabaseVerifier;

	/// <summary>
	/// Replaced wholesale by LoadProductContentInformationFromFile and edited in place by
	/// UnlockProduct and RemoveUnlockForProduct.
	/// </summary>
	private Dictionary<string, ProductContentInformation> productIdentifierContentInformationByProductIdentifier;

	/// <summary>
	/// Guards file moves, deletes and the rebuilding of the dictionary; protected so subclasses can
	/// take the same lock.
	/// </summary>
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
		SharedDatabaseVerifier = sharedDatabaseVerifier;
		fileDirectorySyncLock = new object();
		// CreateDirectory creates the directories when missing and returns existing ones
		// unchanged; FullName makes the stored paths absolute.
		IntermediateDownloadDirectory = Directory.CreateDirectory(Path.Combine(directoryService.AppDataDirectory, "AddOns", "Downloads")).FullName;
		PersistedContentDirectory = Directory.CreateDirectory(Path.Combine(directoryService.AppDataDirectory, "AddOns", "Content")).FullName;
		productIdentifierContentInformationByProductIdentifier = new Dictionary<string, ProductContentInformation>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void ExcludeFileFromBackup(string fileNameAndPath)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void LoadProductContentInformationFromFile()
	{
		var productContentInformationDictionary = new Dictionary<string, ProductContentInformation>();
		lock (fileDirectorySyncLock)
		{
			loadProductIdentifierVersionsFromFilesForDirectory(ProductContentLocation.IntermediateDirectory, productContentInformationDictionary);
			// Persisted content is read last, so it wins over a copy still in the intermediate directory.
			loadProductIdentifierVersionsFromFilesForDirectory(ProductContentLocation.PersistedDirectory, productContentInformationDictionary);
		}
		// The finished dictionary replaces the old one in a single reference assignment, so
		// readers see either the old set or the new one, never a partial one.
		productIdentifierContentInformationByProductIdentifier = productContentInformationDictionary;
	}

	/// <summary>
	/// The content version of the product's files, or null when there are none
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal string GetContentVersion(string productIdentifier)
		=> productIdentifierContentInformationByProductIdentifier.GetValueOrDefault(productIdentifier)?.ContentVersion;

	/// <summary>
	/// Products whose content lies in the persisted directory
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal List<string> GetUnlockedProductIdentifiers()
		=> Directory.GetFiles(PersistedContentDirectory, "*.feature").Select(Path.GetFileNameWithoutExtension).ToList();

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void RemoveUnlockForProduct(string productIdentifier)
	{
		lock (fileDirectorySyncLock)
		{
			string path = Path.Combine(PersistedContentDirectory, productIdentifier + ".feature");
			// File.Delete does not throw for a missing file, so removing a product that was never
			// unlocked only drops any dictionary entry.
			File.Delete(path);
			File.Delete(path + ".contentversion");
			productIdentifierContentInformationByProductIdentifier.Remove(productIdentifier);
		}
	}

	/// <summary>
	/// Moves the product's content from the intermediate into the persisted directory.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void UnlockProduct(string productIdentifier)
	{
		lock (fileDirectorySyncLock)
		{
			string path = Path.Combine(IntermediateDownloadDirectory, productIdentifier + ".feature");
			// Without an intermediate .feature file nothing is moved and the dictionary is left as
			// it is.
			if (!File.Exists(path))
			{
				return;
			}
			string persistedPath = Path.Combine(PersistedContentDirectory, productIdentifier + ".feature");
			File.Move(path, persistedPath, overwrite: true);
			// The version sidecar is optional; without it the reloaded version is ?.
			if (File.Exists(path + ".contentversion"))
			{
				File.Move(path + ".contentversion", persistedPath + ".contentversion", overwrite: true);
			}
			// Only this product's entry is refreshed, now marked as persisted; its timestamps are
			// left at their defaults.
			reloadContentVersionsForProductIdentifier(productIdentifier, ProductContentLocation.PersistedDirectory, productIdentifierContentInformationByProductIdentifier);
		}
	}

	/// <summary>
	/// Those of the products whose intermediate content has another version than the persisted one
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal List<string> GetVersionChangedProductIdentifiers(List<string> productIdentifiers)
		=> productIdentifiers.Where(productIdentifier =>
		{
			// A null intermediate version, meaning no sidecar was read, excludes the product;
			// intermediate 3 against persisted 2, or against a missing persisted sidecar, includes
			// it.
			string intermediateVersion = VehicleManager.FileSystemRetriever(Path.Combine(IntermediateDownloadDirectory, productIdentifier + ".feature.contentversion"), doNotLog: true, null);
			return intermediateVersion != null
				   && intermediateVersion != VehicleManager.FileSystemRetriever(Path.Combine(PersistedContentDirectory, productIdentifier + ".feature.contentversion"), doNotLog: true, null);
		}).ToList();

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal void ExcludeDownloadableContentFromBackup()
	{
		// Every file in the persisted directory, sidecars included, goes through the virtual hook,
		// which does nothing in this base class.
		foreach (string file in Directory.GetFiles(PersistedContentDirectory))
		{
			ExcludeFileFromBackup(file);
		}
	}

	/// <summary>
	/// Any location other than PersistedDirectory maps to the intermediate directory.
	/// </summary>
	private string GetDirectory(ProductContentLocation productContentLocation)
		=> productContentLocation == ProductContentLocation.PersistedDirectory ? PersistedContentDirectory : IntermediateDownloadDirectory;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void loadProductIdentifierVersionsFromFilesForDirectory(ProductContentLocation productContentLocation, Dictionary<string, ProductContentInformation> productContentInformationDictionary)
	{
		string[] files = Directory.GetFiles(GetDirectory(productContentLocation), "*.feature");
		foreach (string text in files)
		{
			DateTime dateContentVersionLastQueriedUtc = File.GetLastAccessTimeUtc(text);
			DateTime dateContentVersionLastUpdatedUtc = File.GetLastWriteTimeUtc(text);
			// A last-write time equal to DateTime.MinValue replaces both timestamps with the
			// current time.
			if (dateContentVersionLastUpdatedUtc == DateTime.MinValue)
			{
				dateContentVersionLastQueriedUtc = DateTime.UtcNow;
				dateContentVersionLastUpdatedUtc = DateTime.UtcNow;
			}
			ProductContentInformation productContentInformation = new ProductContentInformation(Path.GetFileNameWithoutExtension(text), productContentLocation)
			{
				ContentVersion = VehicleManager.FileSystemRetriever($"{text}.contentversion", doNotLog: false, "RetrieveContentVersionFailedMessage".Resx()) ?? "?",
				DateContentVersionLastQueriedUtc = dateContentVersionLastQueriedUtc,
				DateContentVersionLastUpdatedUtc = dateContentVersionLastUpdatedUtc
			};
			// The manifest is matched case-insensitively; when both directories hold one, the
			// persisted directory is loaded last, so its version is the one left in
			// VehicleManager.ManifestContentVersion.
			if (productContentInformation.ProductIdentifier.Equals(ManifestFile, StringComparison.CurrentCultureIgnoreCase))
			{
				VehicleManager.ManifestContentVersion = productContentInformation.ContentVersion;
			}
			// The indexer overwrites an earlier entry for the same identifier instead of throwing.
			productContentInformationDictionary[productContentInformation.ProductIdentifier] = productContentInformation;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void reloadContentVersionsForProductIdentifier(string productIdentifier, ProductContentLocation productContentLocation, Dictionary<string, ProductContentInformation> productContentInformationDictionary)
	{
		// Throws FileNotFoundException when the .feature file is absent; UnlockProduct calls this
		// only right after moving that file into place.
		string path = Path.Combine(GetDirectory(productContentLocation), productIdentifier + ".feature");
		if (File.Exists(path))
		{
			productContentInformationDictionary[productIdentifier] = new ProductContentInformation(Path.GetFileNameWithoutExtension(path), productContentLocation)
			{
				ContentVersion = VehicleManager.FileSystemRetriever($"{path}.contentversion", doNotLog: false, "RetrieveContentVersionFailedMessage".Resx()) ?? "?"
			};
			return;
		}
		throw new FileNotFoundException("Content version file could not be reloaded because file " + path + " does not exist.", path);
	}
}

/*
 * Platform file utilities that turn a downloaded add-on archive in the intermediate directory into
 * content in the persisted directory.
 */
using System.Runtime.CompilerServices;
using System.IO.Compression;
using System.Runtime.Versioning;
using WelmeBex.Utilities.Services;

namespace WelmeBex.InAppPurchasing;

[SupportedOSPlatform("ios10.0")]
[SupportedOSPlatform("maccatalyst10.0")]
public class InAppPurchaseFileUtilities : InAppPurchaseFileUtilitiesBase
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	internal InAppPurchaseFileUtilities(ISharedDatabaseVerifier sharedDatabaseVerifier, IDirectoryService directoryService)
		: base(sharedDatabaseVerifier, directoryService)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void ExcludeFileFromBackup(string fileNameAndPath)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	internal override void ExtractDownloadedFeature(string productIdentifier)
	{
		// The archive path joins the intermediate directory with the product's file name from
		// AddOn; the archive is deleted only after extraction succeeds, so a failed extraction
		// leaves it in place.
		string text = Path.Combine(base.IntermediateDownloadDirectory, AddOn.GetDownloadedFeatureFileName(productIdentifier));
		ExtractFiles(text, base.PersistedContentDirectory);
		File.Delete(text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void ExtractFiles(string zipFileName, string outputDirectory)
	{
		// Existing files with the same names are replaced.
		ZipFile.ExtractToDirectory(zipFileName, outputDirectory, overwriteFiles: true);
	}
}

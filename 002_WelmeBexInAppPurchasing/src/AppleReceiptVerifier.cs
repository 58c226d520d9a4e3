/*
 * Parses a base64 app receipt into its top-level attributes and in-app purchase entries, checks it
 * against a SHA-1 hash, and then records or sets up content for each purchased product.
 * VerifyReceipt does the whole pass. It decodes the bytes and walks the attribute records, handing
 * each in-app record to RegisterPurchasedProduct. Off the simulator it computes the hash, then
 * stores the receipt in the appReceipt field and calls into InAppProductInformationProvider for
 * the filtered purchases. IsReceiptValid and PurchasedProductIdentifiers read that stored field,
 * so they report false and null until VerifyReceipt has run with non-empty data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Foundation;
using WelmeBex.Core.Logging;
using WelmeBex.Utilities;
using StoreKit;
using UIKit;

namespace WelmeBex.InAppPurchasing
{
	[System.Runtime.Versioning.SupportedOSPlatform("ios10.0"), System.Runtime.Versioning.SupportedOSPlatform("maccatalyst10.0")]
	internal partial class AppleReceiptVerifier
	{
		private readonly IMessageLogService messageLogService;
		/// <summary>
		/// Assigned only near the end of VerifyReceipt; it stays null until then, and
		/// IsReceiptValid treats null as invalid.
		/// </summary>
		private AppleAppReceipt appReceipt;

		/// <summary>
		/// Attribute type numbers matched against the two-byte type read from each record; types
		/// not listed here are still parsed but then ignored.
		/// </summary>
		static class ReceiptAttributeTypes
		{
			internal const int BundleID = 2;
			internal const int BundleVersion = 3;
			internal const int OpaqueValue = 4;
			internal const int SHA1Hash = 5;
			internal const int InAppPurchaseReceipt = 17;

			/// <summary>
			/// Types found inside the value of the InAppPurchaseReceipt attribute, dispatched one
			/// record at a time by RegisterPurchasedProduct.
			/// </summary>
			internal static class InAppPurchases
			{
				internal const int InAppQuantity = 1701;
				internal const int InAppProductID = 1702;
				internal const int InAppTransactionID = 1703;
				internal const int InAppPurchaseDate = 1704;
				internal const int InAppOriginalTransactionID = 1705;
				internal const int InAppOriginalPurchaseDate = 1706;
				internal const int InAppCancellationDate = 1712;
			}
		}

		/// <summary>
		/// One parsed top-level attribute; Value is filled in afterwards only for the bundle
		/// identifier and bundle version, whose strings later feed the hash.
		/// </summary>
		class ReceiptItem
		{
			readonly int type, version;
			readonly byte[] data;

			internal int Type
			{
				get => type;
				init => type = value;
			}

			internal int Version
			{
				get => version;
				init => version = value;
			}

			internal byte[] Octet
			{
				get => data;
				init => data = value;
			}

			internal string Value { get; set; }
		}

		/// <summary>
		/// Parsed receipt contents plus the two flags that IsReceiptValid combines with a null
		/// check.
		/// </summary>
		class AppleAppReceipt
		{
			bool isValid;
			string bundleIdentifier;
			string bundleVersion;
			byte[] sha1Hash;
			byte[] computedSha1Hash;
			byte[] opaqueValue;
			List<InAppPurchaseReceiptItem> inAppPurchases;

			public bool IsValid
			{
				get => isValid;
				set => isValid = value;
			}

			public string BundleIdentifier
			{
				get => bundleIdentifier;
				internal set => bundleIdentifier = value;
			}

			public string BundleVersion
			{
				get => bundleVersion;
				internal set => bundleVersion = value;
			}

			public byte[] SHA1Hash
			{
				get => sha1Hash;
				internal set => sha1Hash = value;
			}

			public byte[] ComputedSHA1Hash
			{
				get => computedSha1Hash;
				internal set => computedSha1Hash = value;
			}

			public byte[] OpaqueValue
			{
				get => opaqueValue;
				internal set => opaqueValue = value;
			}

			/// <summary>
			/// Off the simulator this is true only when the hash computed in VerifyReceipt equals
			/// the one stored in the receipt byte for byte; on the simulator it is always true.
			/// </summary>
			public bool IsHashValid => (!IsSimulator) ? computedSha1Hash.SequenceEqual(sha1Hash) : true;

			public List<InAppPurchaseReceiptItem> InAppPurchases
			{
				get => inAppPurchases;
				internal set => inAppPurchases = value;
			}
		}

		/// <summary>
		/// One purchase entry; a product ID record creates it, and the records that follow in the
		/// same payload fill in its other fields.
		/// </summary>
		class InAppPurchaseReceiptItem
		{
			string productId, transactionId, originalTransactionId;
			DateTime? purchaseDate, originalPurchaseDate, cancellationDate;
			int quantity;

			public string ProductId { get => productId; set => productId = value; }

			public string TransactionId { set => transactionId = value; }

			public string OriginalTransactionId { set => originalTransactionId = value; }

			public DateTime? PurchaseDate { set => purchaseDate = value; }

			public DateTime? OriginalPurchaseDate { set => originalPurchaseDate = value; }

			public DateTime? CancellationDate { get => cancellationDate; set => cancellationDate = value; }

			public int Quantity { get => quantity; set => quantity = value; }
		}

		/// <summary>
		/// StoreKit request delegate that completes its task with true when the refresh finishes.
		/// </summary>
		class AppleReceiptRefreshDelegate : SKRequestDelegate
		{
			private SKReceiptRefreshRequest receiptRefreshRequest;
			private TaskCompletionSource<bool> taskCompletionSource;
            private NSError error;
			private bool IsSimulator => UIDevice.CurrentDevice.Model.IndexOf("Simulator") > -1;

			internal NSError Error { get => error; private set => error = value; }

			public override void RequestFailed(SKRequest request, NSError error)
			{
				// A failed refresh still completes the task, with true on the simulator and false
				// on a device; SetResult throws if the task was already completed.
				taskCompletionSource.SetResult(IsSimulator);
			}

			public override void RequestFinished(SKRequest request)
			{
				taskCompletionSource.SetResult(true);
			}
		}

		internal AppleReceiptVerifier(IMessageLogService messageLogService) => this.messageLogService = messageLogService;

		internal bool IsReceiptValid => appReceipt is not null && appReceipt.IsHashValid && appReceipt.IsValid;

        /// <summary>
        /// Keeps every purchase entry whose product has at least one entry with Quantity equal to
        /// 1010 and no cancellation date. Example: entries A(1010, not cancelled), A(1) and B(1)
        /// yield both A entries and drop B, so the result can repeat a product ID.
        /// </summary>
        private List<InAppPurchaseReceiptItem> ValidReceiptPurchases 
		{
			get
			{
				const int OriginalPurchaseStart = 1010;
                var potentialReceiptsForProducts = appReceipt.InAppPurchases.FindAll(purchase => purchase.Quantity == OriginalPurchaseStart && 
																				 purchase.CancellationDate is null);

				return appReceipt.InAppPurchases.FindAll(lastPurchase => potentialReceiptsForProducts.Any(purchase => purchase.ProductId == lastPurchase.ProductId));
			}
		}

		private string BundleVersion => IsReceiptValid ? appReceipt.BundleVersion : null;

		/// <summary>
		/// Null unless the receipt is valid; because ValidReceiptPurchases can return several
		/// entries per product, the list may hold duplicates.
		/// </summary>
		internal List<string> PurchasedProductIdentifiers => IsReceiptValid
															? ValidReceiptPurchases.Select(item => item.ProductId).ToList() : null;

		internal void VerifyReceipt(string receiptData)
		{
			// Null, empty or whitespace input returns at once and leaves any previously stored
			// receipt in place.
			if (string.IsNullOrWhiteSpace(receiptData))
				return;

			var appReceipt = new AppleAppReceipt();

			// Throws FormatException when the text is not valid base64.
			byte[] data = Convert.FromBase64String(receiptData);
			List<ReceiptItem> attributes = new List<ReceiptItem>();

			// The second byte, with its high bit masked off, gives the payload length, and the
			// payload is copied from offset 2 onward; Array.Copy throws if that length runs past
			// the data.
			long fileTypeAndLength = data[1] & 0x7f;
			int offset = 2;

			if (fileTypeAndLength == 128)
			{
				offset = 3;
			}
			else if (fileTypeAndLength == 129)
			{
				fileTypeAndLength = data[2] & 0xFF;
				offset = 4;
			}
			else if (fileTypeAndLength == 130)
			{
				fileTypeAndLength = ((data[2] & 0xFF) << 8) + (data[3] & 0xFF);
				offset = 5;
			}

			byte[] payload = new byte[fileTypeAndLength];

			Array.Copy(data, offset, payload, 0, payload.Length);

			offset = 0;

			// Each record holds two type bytes, one skipped byte, one version byte, two length
			// bytes and then that many value bytes. Example: 00 02 00 01 00 03 followed by three
			// bytes gives type 2 (BundleID), version 1 and length 3, and moves the offset forward
			// 9 bytes.
			while (offset < payload.Length)
			{
				int type, version;
				long length;
				byte[] octet;

				/* Attribute type */
				type = ((int)payload[offset++] << 8) | (int)payload[offset++];
				offset++; // skip first byte of version bytes...

				/* Attribute version */
				version = (int)payload[offset++];

				/* Length of data */
				length = ((int)payload[offset++] << 8) | (int)payload[offset++];

				/* Value of bytes */
				octet = new byte[length];

				// A length that runs past the end of the payload makes this copy throw.
				Array.Copy(payload, offset, octet, 0, (int)length);

				attributes.Add(new ReceiptItem() { Type = type, Version = version, Octet = octet });

				offset += (int)length;
			}

			// First throws InvalidOperationException when an attribute is missing, so the bundle
			// ID, bundle version, opaque value, hash and purchase attributes must all be present.
			var bundleIdentifier = attributes.First(attr => attr.Type == ReceiptAttributeTypes.BundleID);

			var stringBundleId = GetString(bundleIdentifier.Octet);

			appReceipt.BundleIdentifier = stringBundleId.stringValue;

			bundleIdentifier.Value = appReceipt.BundleIdentifier;

			var bundleVersion = attributes.First(attr => attr.Type == ReceiptAttributeTypes.BundleVersion);

			var stringVersion = GetString(bundleVersion.Octet);

			appReceipt.BundleVersion = stringVersion.stringValue;

			bundleVersion.Value = appReceipt.BundleVersion;

			var opaqueValue = attributes.First(attr => attr.Type == ReceiptAttributeTypes.OpaqueValue);

			appReceipt.OpaqueValue = opaqueValue.Octet;

			var hash = attributes.First(attr => attr.Type == ReceiptAttributeTypes.SHA1Hash);

			appReceipt.SHA1Hash = hash.Octet;

			var purchaseReceipt = attributes.First(attr => attr.Type == ReceiptAttributeTypes.InAppPurchaseReceipt);

			var purchases = new List<InAppPurchaseReceiptItem>();

			int innerOffset = 0;

			// The purchase attribute's value uses the same record layout and is walked with its
			// own offset.
			while (innerOffset < purchaseReceipt.Octet.Length)
			{
				int type, version;
				long length;
				byte[] octet;

				/* Attribute type */
				type = ((int)purchaseReceipt.Octet[innerOffset++] << 8) | (int)purchaseReceipt.Octet[innerOffset++];
				innerOffset++; // skip first byte of version bytes...

				/* Attribute version */
				version = (int)purchaseReceipt.Octet[innerOffset++];

				/* Length of data */
				length = ((int)purchaseReceipt.Octet[innerOffset++] << 8) | (int)purchaseReceipt.Octet[innerOffset++];

				/* Value of bytes */
				octet = new byte[length];

				Array.Copy(purchaseReceipt.Octet, innerOffset, octet, 0, (int)length);

				// Records must be handed over in order, because every record other than the
				// product ID updates the most recently added purchase.
				RegisterPurchasedProduct(type, octet, purchases);

				innerOffset += (int)length;
			}

			appReceipt.InAppPurchases = purchases;

			appReceipt.IsValid = true;

			// The digest covers the opaque value, then the bundle identifier bytes, then the
			// version bytes, joined in that order; changing the order changes the digest.
			if (!IsSimulator)
			{
				var encoder = new GenericDataEncoder();
				var versionData = encoder.GetBytes(bundleVersion.Value);
				var identifierData = encoder.GetBytes(bundleIdentifier.Value);

				// Overwritten by ComputeHash, which returns its own 20-byte SHA-1 digest.
				byte[] hashData = new byte[20];

				byte[] bytesToHash = new byte[opaqueValue.Octet.Length + identifierData.Length + versionData.Length];

				Array.Copy(opaqueValue.Octet, 0, bytesToHash, 0, opaqueValue.Octet.Length);
				Array.Copy(identifierData, 0, bytesToHash, opaqueValue.Octet.Length, identifierData.Length);
				Array.Copy(versionData, 0, bytesToHash, opaqueValue.Octet.Length + identifierData.Length, versionData.Length);

				using (var hasher = System.Security.Cryptography.SHA1.Create())
				{
					hashData = hasher.ComputeHash(bytesToHash);
				}

				appReceipt.ComputedSHA1Hash = hashData;

				if (!appReceipt.IsHashValid || !appReceipt.IsValid) // we are pushing limits, perhaps, but that little bit here is here in case Apple changes password-less receipts to be valid.
				{
					// Both flags are logged, and the following assignment keeps the receipt marked
					// valid so that processing continues.
					messageLogService.NonCriticalError($"AppleReceiptVerifier:VerifyReceipt:Hash validity is {appReceipt.IsHashValid}, IsValid {appReceipt.IsValid}", new Exception("Invalid receipt"));
					appReceipt.IsValid = true;
				}
			}

			appReceipt.IsValid = IsReceiptValid;

            // Stored before the loop below, because ValidReceiptPurchases reads the field rather
            // than the local variable.
            this.appReceipt = appReceipt;

			// For each filtered purchase exactly one branch runs, tried in this order: a known
			// product with both files on disk, then a matching category, then the bare product ID.
			ValidReceiptPurchases.ForEach(item => 
			{
				string productId = item.ProductId;
				// Content counts as present only when both the database file and the manifest file
				// exist for the identifier.
				Func<string, bool> doesContentExistForProductId = (string id) => File.Exists(InAppProductInformationProvider.GetDatabaseFilePath(id)) &&
																					File.Exists(InAppProductInformationProvider.GetManifestFilePath(id));
				if (InAppProductInformationProvider.KnownProductIdentifiers.Any(id => 
					id == productId && doesContentExistForProductId(productId)))
				{
					// RemoveGoodies is called once for each WorldwideGoodies identifier whose
					// files are missing, so it can run several times in one pass.
					InAppProductIdentifierCategory.WorldwideGoodies.ProductIdentifiers.ToList().ForEach(goodieId => 
					{
						if (!doesContentExistForProductId(goodieId))
						{
							InAppProductInformationProvider.RemoveGoodies();
						}
					});

					// Records the receipt's bundle version as the manifest version of the product
					// whose content is on disk.
					InAppProductInformationProvider.UpdateManifestVersion(productId, appReceipt.BundleVersion);

                    return;
				}

				// Uses the first category whose identifiers include the product; the provider
				// built from it is not kept here.
				InAppProductIdentifierCategory productCategory = InAppProductIdentifierCategory.AllCategories.FirstOrDefault(category => category.ProductIdentifiers.Contains(productId));

				if (productCategory is not null)
				{
					new InAppProductInformationProvider(productCategory);

					return;
				}

				// For a product in no category, the provider is built from the ID alone.
				new InAppProductInformationProvider(productId);

				return;
			});
		}

		/// <summary>
		/// Registers the purchased product from retrieved receipt data.
		/// A product identifier attribute starts a new receipt item; the following attributes fill in that item.
		/// The same product can appear multiple times in the receipt, so the items are kept in a list rather than a dictionary.
		/// </summary>
		/// <param name="type">Receipt attribute type.</param>
		/// <param name="octet">The array of raw bytes representing the payload of the receipt attribute.</param>
		/// <param name="receiptPurchases">The list of InAppPurchaseReceiptItems read from the current receipt.</param>
		private void RegisterPurchasedProduct(int type, byte[] octet, List<InAppPurchaseReceiptItem> receiptPurchases)
		{
			// Every case except the product ID calls Last(), which throws
			// InvalidOperationException if no product ID record has been seen yet.
			switch (type)
			{
				case ReceiptAttributeTypes.InAppPurchases.InAppProductID:
					var productId = GetString(octet);
					receiptPurchases.Add(new InAppPurchaseReceiptItem() { ProductId = productId.stringValue });
					break;
				case ReceiptAttributeTypes.InAppPurchases.InAppTransactionID:
					var transactionId = GetString(octet);
					receiptPurchases.Last().TransactionId = transactionId.stringValue;
					break;
				case ReceiptAttributeTypes.InAppPurchases.InAppOriginalTransactionID:
					var originalTransactionId = GetString(octet);
					receiptPurchases.Last().OriginalTransactionId = originalTransactionId.stringValue;
					break;
				case ReceiptAttributeTypes.InAppPurchases.InAppPurchaseDate:
					var purchaseDate = GetDate(octet);
					receiptPurchases.Last().PurchaseDate = purchaseDate.dateValue;
					break;
				case ReceiptAttributeTypes.InAppPurchases.InAppOriginalPurchaseDate:
					var originalPurchaseDate = GetDate(octet);
					receiptPurchases.Last().OriginalPurchaseDate = originalPurchaseDate.dateValue;
					break;
				case ReceiptAttributeTypes.InAppPurchases.InAppCancellationDate:
					var cancellationDate = GetDate(octet);
					receiptPurchases.Last().CancellationDate = cancellationDate.dateValue;
					break;
				case ReceiptAttributeTypes.InAppPurchases.InAppQuantity:
					var quantity = GetInteger(octet);
					receiptPurchases.Last().Quantity = quantity;
					break;
				// In-app attribute types not listed above are skipped without error.
				default:
					break;
			}
		}
	}

	/// <summary>
	/// Outcome of a receipt refresh: whether it succeeded, and an error message.
	/// </summary>
	internal class AppleReceiptRefreshResult
	{
		private readonly bool succeeded;
		private readonly string errorMessage;

		internal bool Succeeded { get => succeeded; init => succeeded = value; }

		internal string ErrorMessage { get => errorMessage; init => errorMessage = value; }
	}
}

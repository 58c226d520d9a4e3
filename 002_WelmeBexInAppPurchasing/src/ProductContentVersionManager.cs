/*
 * Maps product identifiers to content version strings, with a null dictionary meaning that no
 * versions are known. HasAnyVersions turns true once AddOrUpdate or SetContentVersions supplies a
 * dictionary, even an empty one. Clear resets it to null.
 */
using System.Collections.Generic;

namespace WelmeBex.InAppPurchasing
{
	public class ProductContentVersionManager
	{
        Dictionary<string, string> contentVersionByProductIdentifier;

		public bool HasAnyVersions => contentVersionByProductIdentifier != null;

		public void AddOrUpdate(string productIdentifier, string contentVersion)
        {
			if (contentVersionByProductIdentifier == null)
				contentVersionByProductIdentifier = new Dictionary<string, string> { { productIdentifier, contentVersion } };
			else if (contentVersionByProductIdentifier.ContainsKey(productIdentifier))
				contentVersionByProductIdentifier[productIdentifier] = contentVersion;
			else
				contentVersionByProductIdentifier.Add(productIdentifier, contentVersion);
        }

        public void SetContentVersions(Dictionary<string, string> contentVersionsByIdentifier)
        {
			// Keeps the caller's dictionary itself, so later AddOrUpdate calls change that
			// dictionary too; passing null acts like Clear.
			contentVersionByProductIdentifier = contentVersionsByIdentifier;
        }

		public bool Contains(string productIdentifier)
			=> contentVersionByProductIdentifier?.ContainsKey(productIdentifier) == true;

		public string GetContentVersion(string productIdentifier)
			=> contentVersionByProductIdentifier?.GetValueOrDefault(productIdentifier);

		public void Clear()
		{
			contentVersionByProductIdentifier = null;
		}
	}
}

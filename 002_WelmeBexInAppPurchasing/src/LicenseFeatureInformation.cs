/*
 * Immutable record for one feature: its identifier, whether it was purchased and downloaded, and
 * its version, each set once through an init accessor.
 */
using System;

namespace WelmeBex.InAppPurchasing
{
	public class LicenseFeatureInformation
	{
		private readonly String featureId;
		private readonly bool purchased;
		private readonly bool downloaded;
		private readonly String version;

		public String FeatureIdentifier { get => featureId; init => featureId = value; }

		public bool Purchased { get => purchased; init => purchased = value; }

		public bool Downloaded { get => downloaded; init => downloaded = value; }

		public String Version { get => version; init => version = value; }
	}
}

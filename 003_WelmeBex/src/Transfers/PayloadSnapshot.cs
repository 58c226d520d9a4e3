/*
 * Captures a Manifest's values in readonly fields when the snapshot is built. When the manifest
 * has a LookupPair array, that array becomes a dictionary from each pair's long key to its text.
 */
using System.Collections.Generic;
namespace Transfers
{
    internal class PayloadSnapshot
    {
        private readonly int identifier;
        private readonly byte[] payload;
        private readonly double upperValue;
        private readonly double lowerValue;
        private readonly bool isEnabled;
        private readonly int count;
        private readonly Models.RouteType routeType;
        private readonly Dictionary<long, string> lookup;
        internal PayloadSnapshot(Models.Manifest manifest)
        {
            this.identifier = manifest.aayl;
            this.payload = manifest.aayn;
            this.upperValue = manifest.aayq;
            this.lowerValue = manifest.aayp;
            this.isEnabled = manifest.aayo;
            this.routeType = manifest.aays;
            this.count = manifest.aaym;
            // With a null array the lookup field stays null rather than empty, so code that reads
            // it has to check for null.
            if (manifest.aayw != null)
            {
                this.lookup = new Dictionary<long, string>(manifest.aayw.Length);
                foreach (Models.LookupPair pair in manifest.aayw)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so two pairs with
                    // the same aayz make the constructor fail.
                    this.lookup.Add(pair.aayz, pair.aaza);
                }
            }
        }
    }
}

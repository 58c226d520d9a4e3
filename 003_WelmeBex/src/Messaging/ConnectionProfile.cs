/*
 * Defines a connection profile that passes its database path to Data.ConnectionBase and reads two
 * text values from ResourceLookup once, in a static constructor. It also nests a private comparer
 * that treats BlobRecord items with the same aaso as one item.
 */
using App.Core;
using Descriptors;
namespace Messaging
{
    internal class ConnectionProfile : Data.ConnectionBase
    {
        private static readonly string primaryText;
        private static readonly string secondaryText;
        internal ConnectionProfile(string databasePath) : base(databasePath)
        {
        }
        static ConnectionProfile()
        {
            primaryText = (string)ResourceLookup.akkv();
            secondaryText = (string)ResourceLookup.ambd();
        }
        private class ItemKeyComparer : global::System.Collections.Generic.IEqualityComparer<BlobRecord>
        {
            public bool Equals(BlobRecord p1, BlobRecord p2)
            {
                return p1.aaso == p2.aaso;
            }
            /// <summary>
            /// Hashes the same aaso that Equals compares, so items that are equal always get equal
            /// hashes.
            /// </summary>
            public int GetHashCode(BlobRecord p)
            {
                return p.aaso.GetHashCode();
            }
        }
    }
}

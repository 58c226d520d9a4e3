/*
 * Supplies two localized-text types. KeyedLocalizedText adds a normalized key to a FormattedValue
 * and hashes by its display text. LocalizedText is a connection-bound class that reads six
 * resource strings once, when the type loads, and compares ItemKey values by Record alone.
 */
namespace Localization2
{
    using System.Collections.Generic;
    using App.Core;
    using App.Data2;
    using Data;
    using Packaging;
    
    
    internal class KeyedLocalizedText : FormattedValue
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private readonly string key;
        
        internal KeyedLocalizedText(int number, string name, string text, string key) : 
                base(number, name, text, key)
        {
            // The base constructor receives the raw key, while this field keeps only the form that
            // NormalizeKey returns.
            this.key = NormalizeKey(key);
        }
        
        public override int GetHashCode()
        {
            // The hash comes from the ToString text rather than from the key field, so two
            // instances that print alike land in the same bucket.
            return this.ToString().GetHashCode();
        }
    }
    
    internal class LocalizedText : ConnectionBase
    {
        private static readonly string resourceText1;
        
        private static readonly string resourceText2;
        
        private static readonly string resourceText3;
        
        private static readonly string resourceText4;
        
        private static readonly string resourceText5;

        private static readonly string resourceText6;

        internal LocalizedText(string connectionString) : 
                base(connectionString)
        {
        }

        /// <summary>
        /// The runtime runs this once, before the type is first used, so every instance shares the
        /// six strings read here.
        /// </summary>
        static LocalizedText()
        {
            resourceText1 = (string)ResourceLookup.LocalizedTextResource1();
            resourceText2 = (string)ResourceLookup.LocalizedTextResource2();
            resourceText3 = (string)ResourceLookup.LocalizedTextResource3();
            resourceText4 = (string)ResourceLookup.LocalizedTextResource4();
            resourceText5 = (string)ResourceLookup.LocalizedTextResource5();
            resourceText6 = (string)ResourceLookup.LocalizedTextResource6();
        }
        
        /// <summary>
        /// Two ItemKey values match whenever their Record numbers match, whatever else differs. The
        /// hash is Record itself, so Record 42 hashes to 42, and equal hashes come only from equal
        /// Records.
        /// </summary>
        private class IdEqualityComparer : IEqualityComparer<ItemKey>
        {
            public bool Equals(ItemKey x, ItemKey y)
            {
                return (x.Record == y.Record);
            }
            
            public int GetHashCode(ItemKey x)
            {
                return x.Record;
            }
        }
    }
}

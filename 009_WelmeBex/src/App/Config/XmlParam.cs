/*
 * Reads a configuration XML stream into a list of key/value entries. ConfigDocument.Load parses
 * the whole document and walks from the root element to its first entry-named child. It selects
 * that child's entry-named children and hands each one to ConfigEntry.FromXml, which keeps only
 * nodes with both a non-empty key and a non-empty value.
 */
using System.Collections.Generic;
using System.Xml;
using Catalog;
using System.IO;

namespace App.Config
{
    public class ConfigEntry
    {
        private string key;
        private string value;

        public string Key { get => key; set => key = value; }
        public string Value { get => this.value; set => this.value = value; }

        private static class EntryNames
        {
            internal static readonly string KeyElement = (string)StringTable.DecodeTextAt1486Len34();
            internal static readonly string ValueElement = (string)StringTable.DecodeTextAt342Len14();
        }

        internal static ConfigEntry FromXml(XmlNode node)
        {
            // A null node or a missing child element gives null here, so the check below rejects
            // it as well as empty text.
            var key = node?[EntryNames.KeyElement]?.InnerText;
            var value = node?[EntryNames.ValueElement]?.InnerText;
            if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
            {
                return new ConfigEntry
                {
                    Key = key,
                    Value = value
                };
            }
            // Load treats null as "skip this node", so an entry with an empty key or value is
            // dropped without any error.
            return null;
        }
    }

    public class ConfigDocument
    {
        private List<ConfigEntry> entries;

        public List<ConfigEntry> Entries { get => this.entries; set => this.entries = value; }

        private static class DocumentNames
        {
            internal static readonly string RootElement = (string)StringTable.DecodeTextAt826Len30();
            internal static readonly string EntryElement = (string)StringTable.DecodeTextAt840Len16();
        }

        public static ConfigDocument Load(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);

            var obj = new ConfigDocument
            {
                Entries = new List<ConfigEntry>()
            };
            // The path is the root, then the first entry-named child, then that child's
            // entry-named children through SelectNodes. If the root or that child is missing,
            // nodes is null and an empty list is returned.
            var nodes = doc[DocumentNames.RootElement]?[DocumentNames.EntryElement]?.SelectNodes(DocumentNames.EntryElement);

            if (nodes != null)
                foreach (XmlNode node in nodes)
                {
                    var entry = ConfigEntry.FromXml(node);
                    if (entry != null)
                        obj.Entries.Add(entry);
                }

            return obj;
        }
    }
}

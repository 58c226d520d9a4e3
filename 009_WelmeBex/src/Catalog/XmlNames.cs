/*
 * Four strings read from StringTable once, when the class first initializes, and exposed as public
 * read-only fields.
 */
namespace Catalog
{
    public static class XmlNames
    {
        public static readonly System.String NamespaceUri = StringTable.DecodeTextAt644Len12();
        public static readonly System.String Prefix = StringTable.DecodeTextAt502Len12();
        public static readonly System.String SchemaLocation = StringTable.DecodeTextAt780Len12();
        public static readonly System.String SchemaNamespace = StringTable.DecodeTextAt1414Len12();
    }
}

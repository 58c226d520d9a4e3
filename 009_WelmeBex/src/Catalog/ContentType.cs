/*
 * Enumerates three content formats; Json, being zero, is the default value.
 */
namespace Catalog
{
    public enum ContentType
    {
        Json,
        Xml,
        PlainText
    }
}

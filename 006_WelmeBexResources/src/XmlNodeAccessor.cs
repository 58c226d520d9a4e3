namespace WelmeBex.Resources;

/// <summary>
/// Gives the XML node names that the web service types read and write. A build that keeps its
/// strings in resources moves them there; here each name is the text it is given.
/// </summary>
public static class XmlNodeAccessor
{
    public static string EncapsulateInResources(string nodeName) => nodeName;
}

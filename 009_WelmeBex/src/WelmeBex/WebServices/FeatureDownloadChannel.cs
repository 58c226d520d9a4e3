/*
 * Holds one private channel name, Beta, in a static class.
 */
namespace WelmeBex.WebServices
{
    public static class FeatureDownloadChannel
    {
        private static readonly string Beta = "Beta";
    }
}

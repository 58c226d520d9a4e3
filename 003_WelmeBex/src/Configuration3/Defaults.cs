/*
 * Caches a default text from the resource lookup in a static field on first use.
 */
namespace Configuration3 {
    public static class Defaults {
        private static string defaultText;

        static Defaults() {
            defaultText = (string) App.Core.ResourceLookup.DefaultsText();
        }
    }
}

/*
 * Holds static read-only acronym strings for OBD modules, all public except PCM, which only code
 * in this assembly can read.
 */
namespace WelmeBex.OBD2
{
    public static class OBDModuleAcronyms
    {
        public static readonly string ECM;
        internal static readonly string PCM;
        public static readonly string TCM;
        public static readonly string ABS;
        public static readonly string SRS;
        public static readonly string ALL;
    }
}

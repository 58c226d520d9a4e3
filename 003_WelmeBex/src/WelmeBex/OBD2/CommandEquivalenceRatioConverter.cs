namespace WelmeBex.OBD2
{
    internal class CommandEquivalenceRatioConverter : BaseConverter {
        /// <summary>
        /// Rounded from 2/65536 (about 0.0000305176), so large raw values come out slightly low.
        /// </summary>
        internal static double ScaleFactor = 0.0000305;//2/65536;
    }
}

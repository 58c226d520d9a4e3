namespace WelmeBex.OBD2 {
    internal class IntakeManifoldPressureConverter : BaseConverter
    {
        /// <summary>
        /// A scale factor of 1 means each raw count is read as 1 kPa.
        /// </summary>
        internal static double ScaleFactor = 1;//kPa
    }
}

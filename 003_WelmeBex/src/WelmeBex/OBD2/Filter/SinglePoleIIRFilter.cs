namespace WelmeBex.OBD2.Filter
{
    /// <summary>
    /// Changes of the pole smaller than 0.05 are treated as no change.
    /// </summary>
    public class SinglePoleIIRFilter
    {
        static readonly double FilterPoleChangeThreshold = 0.05;

        double filterOutput;
        double a;
        double b;
        double pole;
    }
}

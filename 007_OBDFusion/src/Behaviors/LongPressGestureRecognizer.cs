namespace OBDFusion.Behaviors
{
    /// <summary>
    /// A press held on a view for at least MinimumPressDuration after NumberOfTapsRequired taps; the
    /// platform's gesture handler raises LongPressed (no platform here holds a press).
    /// </summary>
    public class LongPressGestureRecognizer : GestureRecognizer
    {
        public int NumberOfTapsRequired { get; set; }

        public double MinimumPressDuration { get; set; }

        public event EventHandler? LongPressed;
    }
}

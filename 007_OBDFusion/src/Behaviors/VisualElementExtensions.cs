namespace OBDFusion.Behaviors
{
    /// <summary>
    /// The gesture and measure members the behaviors call on the element they are attached to.
    /// </summary>
    internal static class VisualElementExtensions
    {
        extension(VisualElement element)
        {
            /// <summary>
            /// The gesture recognizers of the element, a view.
            /// </summary>
            public IList<IGestureRecognizer> GestureRecognizers => ((View)element).GestureRecognizers;

            /// <summary>
            /// Has the element measured again.
            /// </summary>
            public void InvalidateMeasurement() => ((IView)element).InvalidateMeasure();
        }
    }
}

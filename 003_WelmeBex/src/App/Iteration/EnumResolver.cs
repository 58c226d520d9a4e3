/*
 * Defines EnumResolver, a Measurement with no bounds that keeps the EnumValue it was made for.
 */
namespace App.Iteration
{
    public class EnumResolver : Measurement
    {
        private readonly EnumValue value;

        public EnumResolver(EnumValue value)
            : base((Bounds)null)
        {
            this.value = value;
        }
    }
}

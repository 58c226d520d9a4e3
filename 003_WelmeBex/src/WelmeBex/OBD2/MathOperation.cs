/*
 * Arithmetic used by user operations; its names are saved to XML.
 */
namespace WelmeBex.OBD2
{
    public enum MathOperation
    {
        Add = 0,
        Subtract = 1,
        Multiply = 2,
        Divide = 3
    };
}

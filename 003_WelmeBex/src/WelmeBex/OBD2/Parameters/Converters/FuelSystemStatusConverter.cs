using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters.Converters
{
    /// <summary>
    /// Decodes fuel system status, and the response may vary in length.
    /// </summary>
    internal class FuelSystemStatusConverter : BaseConverter
    {
        internal override bool IsVariableLength
        {
            get;
        }
    }
}

using WelmeBex.Enhanced.Common.Protocol;
using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.Enhanced.Ford.Tables.Mazda;

namespace WelmeBex.Enhanced.Ford.Utilities.Mazda
{
    /// <summary>
    /// Mazda converter that picks among numeric, enum and bitmap conversion for one parameter.
    /// </summary>
    internal class MazdaParameterConverter : IParameterConverter
    {
        private readonly MazdaParameter parameter;
        private readonly MazdaNumericConverter numericConverter;
        private readonly MazdaEnumConverter enumConverter;
        private readonly MazdaBitmapConverter bitmapConverter;
        /// <summary>
        /// Unit type of the chosen converter, exposed through UnitType.
        /// </summary>
        private readonly FordUnitType converterUnitType;
        public bool HasStateResponse { get; }
        public FordUnitType UnitType { get; }
        public int ExpectedDataSize { get; }
    }
}

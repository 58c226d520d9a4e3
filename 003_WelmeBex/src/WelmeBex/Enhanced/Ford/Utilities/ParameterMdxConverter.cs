using WelmeBex.Enhanced.Ford.Tables;
using WelmeBex.Enhanced.Common.Utilities;
using WelmeBex.Enhanced.Common.Protocol;

namespace WelmeBex.Enhanced.Ford.Utilities
{
    /// <summary>
    /// Converter for the Mdx form of parameters, choosing between a numeric converter and an enum
    /// converter.
    /// </summary>
    internal class ParameterMdxConverter : IParameterConverter
    {
        private readonly ParameterMdx parameter;
        private readonly NumericConverterMdx numericConverter;
        private readonly EnumConverterMdx enumConverter;
        /// <summary>
        /// Number of raw bytes taken for conversion; kept beside ExpectedDataSize, which callers
        /// read.
        /// </summary>
        private readonly int numberOfConversionBytes;
        private readonly FordUnitType fordUnitType;
        public bool HasStateResponse { get; }
        public FordUnitType UnitType { get; }
        public int ExpectedDataSize { get; }
    }
}

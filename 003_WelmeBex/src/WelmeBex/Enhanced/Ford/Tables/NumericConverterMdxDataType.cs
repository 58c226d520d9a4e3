namespace WelmeBex.Enhanced.Ford.Tables
{
    /// <summary>
    /// This enum indicates the conversion type to use when running raw bytes through formula: 
    /// (offset + (((multiplier / divisor) / unitMultiplier) * raw_response_value).toType())
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum NumericConverterMdxDataType
    {
        /// <summary>
        /// This value picks how the raw response is interpreted before the result of the summary
        /// formula is returned.
        /// </summary>
        Unsigned,
        Signed,
        Float
    }
}

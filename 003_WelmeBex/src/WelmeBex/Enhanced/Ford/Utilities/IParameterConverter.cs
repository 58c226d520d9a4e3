/*
 * Turns a read-only span of raw bytes into a ConversionResult, reporting the data size it expects
 * and mapping a numeric value to state text.
 */
using System;
using WelmeBex.Enhanced.Common.Utilities;

namespace WelmeBex.Enhanced.Ford.Utilities
{
    internal interface IParameterConverter
    {
        bool HasStateResponse { get; }

        int ExpectedDataSize { get; }

        ConversionResult Convert(ReadOnlySpan<byte> data);

        string GetStateResponse(double value);
    }
}

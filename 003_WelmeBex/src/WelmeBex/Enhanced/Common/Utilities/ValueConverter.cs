using System;

namespace WelmeBex.Enhanced.Common.Utilities;

/// <summary>
/// Turns raw response bytes into a numeric reading.
/// </summary>
internal delegate double ValueConverter(ReadOnlySpan<byte> data);

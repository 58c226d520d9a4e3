using System;
using WelmeBex.OBD2.TroubleCodes;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides context for the loader.
/// </summary>
public class FileLoaderContext : IDisposable
{
    /// <summary>
    /// Both values are fixed for the context's lifetime.
    /// </summary>
    private readonly IDtcDescriptionProvider _dtcDescriptionProvider;
    private readonly UnitSystem _unitSystem;

    internal FileLoaderContext(IDtcDescriptionProvider dtcDescriptionProvider, UnitSystem unitSystem)
    {
        _dtcDescriptionProvider = dtcDescriptionProvider;
        _unitSystem = unitSystem;
    }

    /// <summary>
    /// Gets the trouble code description provider.
    /// </summary>
    internal IDtcDescriptionProvider DtcDescriptionProvider => _dtcDescriptionProvider;

    /// <summary>
    /// Gets the unit system to use
    /// </summary>
    public UnitSystem UnitSystem => _unitSystem;

    /// <summary>
    /// Dispose releases nothing, so calling it any number of times has no effect.
    /// </summary>
    public void Dispose()
    {
    }
}

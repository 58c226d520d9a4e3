/*
 * Immutable event data carrying one UnitSystem value, fixed at construction and exposed through a
 * read-only property.
 */
using System;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2;

public class UnitSystemChangedEventArgs : EventArgs
{
    private readonly UnitSystem _unitSystem;

    public UnitSystemChangedEventArgs(UnitSystem unitSystem)
    {
        _unitSystem = unitSystem;
    }

    public UnitSystem UnitSystem
    {
        get
        {
            return _unitSystem;
        }
    }
}

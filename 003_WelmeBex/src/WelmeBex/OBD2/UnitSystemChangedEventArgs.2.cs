using System;

namespace WelmeBex.OBD2
{
    public class UnitSystemChangedEventArgs : EventArgs
    {
        public UnitSystemChangedEventArgs(UnitSystem unitSystem)
        {
        }
    }
}

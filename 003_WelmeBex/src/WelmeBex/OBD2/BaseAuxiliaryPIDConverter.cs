/*
 * Empty abstract layer over BaseAdapterPIDConverter that auxiliary PID converters derive from.
 */
using System;

namespace WelmeBex.OBD2.Parameters.Converters {
    internal abstract class BaseAuxiliaryPIDConverter : BaseAdapterPIDConverter
    {
    }
}

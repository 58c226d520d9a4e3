using System.Runtime.CompilerServices;
using WelmeBex.Resources.General;
using WelmeBex.OBD2.Messages;
using System.Diagnostics.CodeAnalysis;

namespace WelmeBex.OBD2.Responses
{
    /// <summary>
    /// Base for classes that turn raw control unit replies into results.
    /// </summary>
    abstract class VehicleResponseProcessor
    {
        /// <summary>
        /// CAN identifier pairs this processor works with, fixed once it is built.
        /// </summary>
        protected readonly CanIdPairs canIdPairs;
    }
}

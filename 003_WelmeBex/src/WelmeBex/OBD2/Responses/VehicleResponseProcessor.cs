using System.Runtime.CompilerServices;
using WelmeBex.Resources.General;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
        protected readonly CanIdPairs canIdPairs = new CanIdPairs();

        /// <summary>
        /// Adds one ECU's reassembled message to the table; for CAN the ECU's request id is kept
        /// beside its response id (a response id is the request id plus 8).
        /// </summary>
        protected void AddMessage(VehicleResponseTable table, EcuId ecu, byte[] message, bool isCAN)
        {
            if (isCAN)
                canIdPairs[ecu.Id] = (ushort)(ecu.Id - 8);
            table.Add(ecu, message);
        }
    }

    /// <summary>
    /// Response CAN id to the id that requests go to.
    /// </summary>
    internal class CanIdPairs : Dictionary<ushort, ushort>
    {
    }
}

using System.Collections.Generic;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Exceptions;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Commands.DataModelCommands.Service09;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;

namespace WelmeBex.OBD2
{
    public class ScanToolService09 : ScanToolBase
    {
        private string vinNumber;

        private List<ECUValueString> calibrationID;

        private List<SupportedItemBitmap> supportedInfoTypes;

        /// <summary>
        /// These separate lock objects let the reads of info types and of calibration IDs be
        /// guarded independently of each other.
        /// </summary>
        private readonly object supportedInfoTypesSyncRoot = new object();

        private readonly object calibrationIdSyncRoot = new object();

        private bool attemptedReadingVin;

        private Dictionary<EcuId, string> ecuNames;

        internal Dictionary<EcuId, string> EcuNames { get; private set; }
    }
}

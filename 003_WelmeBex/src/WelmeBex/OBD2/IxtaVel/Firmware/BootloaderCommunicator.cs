/*
 * An ElmCommunicator that also implements IBootloaderCommunicator and IDisposable, and records
 * whether it is connected to the bootloader and how long a bootloader reset takes.
 */
using System;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Drivers;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2.IxtaVel.Firmware
{
    internal class BootloaderCommunicator : ElmCommunicator, IBootloaderCommunicator, IDisposable
    {
        /// <summary>
        /// Any code can read this, but only this class can change it.
        /// </summary>
        public bool IsConnectedToBootloader { get; private set; }
        private BootloaderCommunicationBuffer communicationBuffer;
        private bool exitsBootloader;

        /// <summary>
        /// Fixed at 1350 milliseconds, and callers cannot change it.
        /// </summary>
        public int BootloaderResetTimeMsec => 1350;

        #region IBootloaderCommunicator Interface

        #endregion
    }
}

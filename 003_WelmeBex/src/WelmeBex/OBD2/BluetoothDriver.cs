/*
 * Bluetooth implementation of CommunicationDriver that holds the BluetoothSettings, an
 * ExternalAccessoryStream and a session object for the adapter. The private nested
 * ExternalAccessorySession wraps an ExternalAccessory.EASession and exposes its Foundation input
 * and output streams and its open state through IExternalAccessorySession. The driver overrides
 * the base class's open, initialize, clear-buffer, timeout and close operations and reports IsOpen
 * and the timeouts through get-only properties.
 */
using System;

namespace WelmeBex.OBD2
{
    internal class BluetoothDriver : CommunicationDriver
    {


        #region Data Members

        private BluetoothSettings bluetoothSettings;

        private ExternalAccessoryStream adapterStream;

        private ExternalAccessorySession externalAccessorySession;

        /// <summary>
        /// Starts as null; other code can read it through HardwareDevice, but only this class can
        /// assign it.
        /// </summary>
        private HardwareDevice? hardwareDevice = null;
        internal HardwareDevice? HardwareDevice
        {
            get { return hardwareDevice; }
            private set { hardwareDevice = value; }
        }

        #endregion

        #region Commands

        #region Implemented Abstract Methods

        internal override void OpenCommunications()
        {

        }

        internal override void InitializeCommunicator(ConnectionSettings commSettings)
        {

        }

        internal override void ClearInputBuffer()
        {

        }

        internal override void SetTimeouts(int readTimeout, int writeTimeout)
        {

        }

        internal override void CloseCommunications()
        {

        }

        #endregion

        #region Interface Implementation


        public override void Dispose()
        {

        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// These get-only auto-properties have no initializer, so they keep their defaults (false
        /// and 0) unless they are assigned in a constructor.
        /// </summary>
        internal override bool IsOpen { get; }

        internal override int ReadTimeout { get; }

        internal override int WriteTimeout { get; }


        #endregion


        #region Class External Access Session

        private class ExternalAccessorySession : IExternalAccessorySession
        {
            #region Data Members

            private ExternalAccessory.EASession session;

            #endregion

            #region Constructor

            public ExternalAccessorySession(ExternalAccessory.EASession session)
            {
            }

            #endregion

            #region Command

            public void Close()
            {

            }
            #endregion

            #region Properties

            public Foundation.NSInputStream InputStream { get; }

            public Foundation.NSOutputStream OutputStream { get; }

            public bool IsOpen { get; }

            #endregion

            #region Implements IDisposable

            public void Dispose()
            {

            }
            #endregion
        }

        #endregion
    }
}

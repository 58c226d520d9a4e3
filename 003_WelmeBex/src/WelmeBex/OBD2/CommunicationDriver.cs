/*
 * Abstract base for the transport under the adapter communicator: each subclass supplies opening,
 * streams, buffer clearing, timeouts and closing for one link type. The communicator calls
 * InitializeCommunicator with the connection settings before OpenCommunications. During connect it
 * may also call the PreConnectToScantool and SetConnectedIndicator hooks, which do nothing by
 * default.
 */
using System;
using System.IO;

using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2
{
	internal abstract class CommunicationDriver : IDisposable
	{
		#region Fields
		
		protected MessageLog messageLog;
        protected bool cancelConnect;
		#endregion


		#region Protected Members

		internal CommunicationDriver(MessageLog messageLog)
		{
            this.messageLog = messageLog;
        }

        internal abstract bool IsOpen { get; }
		internal abstract int ReadTimeout { get; }
		internal abstract int WriteTimeout { get; }

		internal abstract void OpenCommunications();

        internal virtual void PreConnectToScantool(Func<bool> isDeviceConnected)
        {
        }

        internal virtual void SetConnectedIndicator()
        {
        }

		internal abstract void InitializeCommunicator(ConnectionSettings commSettings);

		internal abstract Stream GetBaseInputStream();
		internal abstract Stream GetBaseOutputStream();
        internal abstract void ClearInputBuffer();
        internal abstract bool IsDataAvailable(Stream stream);

		internal abstract void SetTimeouts(int readTimeout, int writeTimeout);

		internal abstract void CloseCommunications();
		public abstract void Dispose();

        /// <summary>
        /// Sets a flag that nothing in this class clears. Subclasses poll it through
        /// CheckForCancel, which logs when a log is present and throws InvalidOperationException.
        /// </summary>
        internal void CancelConnect()
        {
            this.cancelConnect = true;
        }

        protected void CheckForCancel()
        {
            if (cancelConnect)
            {
                if (this.messageLog != null)
                    messageLog.WriteLine("Connection cancelled.");

                throw new InvalidOperationException("Connection cancelled.");
            }
        }
        #endregion
    }
}

/*
 * Wraps a CoreBluetooth central manager to run timed scans for low energy peripherals and pass
 * discovered devices on to subscribers. BeginScanningForDevices sets IsScanning, waits on a worker
 * task for the central to power on, starts the scan, and arms a 10-second timer.
 * StopScanningForDevices ends the scan at once. Discovery events from the central go through
 * handleDiscoveredPeripheral and OnDeviceDiscovered, which drops them while IsScanning is false. A
 * scan generation counter is bumped by every begin and stop call, so background work from an
 * earlier call can tell it has been superseded and do nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using CoreBluetooth;

using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2
{
	internal class BluetoothLEScanManager : IBluetoothLEScanManager, IDisposable
	{
        #region Fields ------------------------------------------------------------
        
        bool isScanning = false;

        /// <summary>
        /// Incremented by each begin and stop call; background work captures the value when it
        /// starts and acts only if that value is still current.
        /// </summary>
        int scanGeneration = 0;

        /// <summary>
        /// Scan length in milliseconds; the timer thread reaches it after 200 sleeps of 50 ms.
        /// </summary>
        protected const int ScanTimeout = 10000;

        List<CBPeripheral> discoveredDevices;
        CBCentralManager _central;
        MessageLog messageLog;

        EventHandler<CBDiscoveredPeripheralEventArgs> _deviceDiscovered;

        #endregion


        #region Properties ---------------------------------------------------------
        public bool IsScanning
        {
            get { return this.isScanning; }
            private set { this.isScanning = value; }
        }

        public bool IsBluetoothLESupported 
        { 
            // Only the Unsupported state means the hardware lacks low energy support.
            get { return this._central.State != CBCentralManagerState.Unsupported; }
        }

        public bool IsBluetoothEnabled
        {
            get { return this._central.State == CBCentralManagerState.PoweredOn; }
        }

        public List<CBPeripheral> DiscoveredDevices
        {
            get { return this.discoveredDevices; }
        }

        public CBCentralManager CentralManager
        {
            get { return this._central; }
        }

        #endregion


        #region Constructors ---------------------------------------------------------
        internal BluetoothLEScanManager(MessageLog log)
        {
            this.messageLog = log;
            this.discoveredDevices = new List<CBPeripheral>();
            this._central = new CBCentralManager();

            // The subscription lasts as long as the object and is removed in Dispose.
            this._central.DiscoveredPeripheral += handleDiscoveredPeripheral;   
        }
        #endregion


		#region Event Handlers
		
        void handleDiscoveredPeripheral(object sender, CBDiscoveredPeripheralEventArgs e)
        {
        	OnDeviceDiscovered(e);
        }
		#endregion


        #region Events ---------------------------------------------------------

		/// <summary>
		/// Occurs when a device is discovered while scanning.
		/// </summary>
		public event EventHandler<CBDiscoveredPeripheralEventArgs> DeviceDiscovered
		{
			add { _deviceDiscovered += value; }
			remove { _deviceDiscovered -= value; }
		}

		/// <summary>
		/// Raises the device discovered event.
		/// </summary>
		protected void OnDeviceDiscovered(CBDiscoveredPeripheralEventArgs e)
		{
			// Discoveries that arrive after a stop or a timeout are dropped here, so subscribers
			// only see results while a scan is active.
			if (this.IsScanning)
			{
				if (_deviceDiscovered != null)
					_deviceDiscovered.Invoke(this, e);
			}
		}
		#endregion


        #region Methods ---------------------------------------------------------

        /// <summary>
        /// Polls the central state every 20 ms for up to one second. It only logs the outcome, so
        /// callers must check the state themselves, as BeginScanningForDevices does.
        /// </summary>
        void waitForCentralManagerInitializeComplete()
        {
            var sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            while(this._central.State != CBCentralManagerState.PoweredOn && sw.ElapsedMilliseconds < 1000)
            {
                Thread.Sleep(20);
            }

            sw.Stop();

            if (sw.ElapsedMilliseconds >= 1000)
            {                
                messageLog.WriteLine("ERROR: Taking longer than expected to initialize central bluetooth manager.");
            }
            else
            {
                messageLog.WriteLine("Central state initialization complete in " + sw.ElapsedMilliseconds + " ms.");
            }
        }

        public void BeginScanningForDevices()
        {     
            // IsScanning is set before the central is ready, so discoveries are forwarded as soon
            // as the scan starts. Example: Begin (generation 1), then Stop (generation 2) before
            // power-on; the startup task sees 2 ≠ 1 and never scans, and the timer later does
            // nothing either.
            IsScanning = true;
            int generation = Interlocked.Increment(ref this.scanGeneration);

            Task.Run(() =>
            {
            	waitForCentralManagerInitializeComplete();
                if (generation != Volatile.Read(ref this.scanGeneration))
                    return;
                if (this._central.State != CBCentralManagerState.PoweredOn)
                {
                    IsScanning = false;
                    return;
                }
                // A null service list asks for peripherals advertising any service.
                this._central.ScanForPeripherals(null);
            });

            Task.Run(async () => 
            { 
                // A dedicated thread sleeps through the whole timeout. Calling this method again
                // starts a second timer; only the timer of the newest call stops the scan.
                var processThread = new Thread( () =>
                { 
                    const int SleepTime = 50;
                    int totalTimeoutMs = 0;

                    while (totalTimeoutMs < ScanTimeout)
                    {
                        Thread.Sleep(SleepTime);
                        totalTimeoutMs += SleepTime;
                    }

                    // StopScanningForDevices also bumps the generation and clears IsScanning, so
                    // the next line repeats that step.
                    if (generation == Volatile.Read(ref this.scanGeneration))
                    {
                        StopScanningForDevices();
                        IsScanning = false;
                    }
                } );

                processThread.Start();
                await Task.Run(() => { processThread.Join(); } );
            } );
        }

        public void StopScanningForDevices()
        {
            messageLog.WriteLine("Stopping scanning");
            // Bumping the generation stops any pending startup or timer work from earlier begin
            // calls from acting.
            Interlocked.Increment(ref this.scanGeneration);
            this._central.StopScan();
            IsScanning = false;
        }
        #endregion


		#region Destructor
		
        public void Dispose()
        {
        	// Unhooks the central's discovery event so this object no longer receives callbacks.
        	this._central.DiscoveredPeripheral -= handleDiscoveredPeripheral;
            GC.SuppressFinalize(this);
        }
		#endregion
    }
}

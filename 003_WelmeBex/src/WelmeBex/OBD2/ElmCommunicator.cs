/*
 * Drives a scantool adapter by sending text commands over a serial, WiFi or Bluetooth driver and
 * checking the replies. Connect builds and opens the driver for the chosen link. Then
 * connectToScanTool identifies the adapter, picks a device controller from the product ID, adjusts
 * echo and rate, and reads the input voltage, retrying or disconnecting on failure. Afterwards
 * most setters hand off to that controller when one was chosen, and otherwise send commands built
 * from ELMCommands through SendCommandAndExpectResponse. The product ID, controller, echo flag,
 * active header and CAN extended address are shared across these methods; Disconnect and Dispose
 * tear the streams and flags back down.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

using WelmeBex.Resources;
using WelmeBex.OBD2.Messages;
using WelmeBex.OBD2.DataAccess;
using WelmeBex.OBD2.Logging;

namespace WelmeBex.OBD2
{
	internal class ElmCommunicator : Communicator
	{
        #region Constant / Static Variables ----------------------------------------

        const int PreConnectReadTimeout =  5000;
        const int PreConnectWriteTimeout = 1000;

		const int PostScantoolConnectReadTimeout =  8000;
		const int PostScantoolConnectWriteTimeout = 2000;

        /// <summary>
        /// Paired with whatever read timeout is assigned through PostConnectReadTimeout.
        /// </summary>
        const int PostConnectWriteTimeout = 2000;

		/// <summary>
		/// Assigned in the static constructor to carriage return plus line feed.
		/// </summary>
		static readonly string MessageTerminator;
		private static byte ReceiveMessageTerminatorInt;
        /// <summary>
        /// Static and writable, so a change affects every communicator instance.
        /// </summary>
        internal static int NumberOfRetries = 3;
        #endregion


        #region Fields -------------------------------------------------------------
        
        protected CommunicationDriver communicationDriver;
		StreamWriter writer;
		StreamReader reader;
		Stream baseSerialPortInputStream;
		Stream baseSerialPortOutputStream;
        /// <summary>
        /// Separate from the driver's own cancel flag. CancelConnect sets both, and
        /// ConnectToScanTool clears this one before each attempt.
        /// </summary>
        bool cancelConnect = false;
		
		InterfaceCommunicationType interfaceCommunicationType;
		ConnectionSettings connectionSettings;
		/// <summary>
		/// Tracks the echo state last set by EnableEcho or DisableEcho, so each command is only
		/// sent when the state changes. It starts false, so DisableEcho sends nothing until
		/// EnableEcho has run.
		/// </summary>
		bool echoOn;
		/// <summary>
		/// Folded into the header by SetHeader. It stays zero except after flow control mode 2
		/// stores an extended address.
		/// </summary>
		byte activeCANExtendedAddress;
		bool customFlowControlEnabled;

		/// <summary>
		/// Derived from the identify reply in determineDeviceType and read by the reinitialization
		/// and connect steps, so determineDeviceType must run before them.
		/// </summary>
		string productID;
        /// <summary>
        /// Keeps the highest scantool input voltage read across connects.
        /// </summary>
        double maxVoltageRead;
        /// <summary>
        /// Set in determineDeviceType to whether the product ID contains "Metry".
        /// </summary>
        bool workaroundBuggyElmLineEndings;

        /// <summary>
        /// Reset to zero at the start of each connect and exposed through AdapterErrorCount.
        /// </summary>
        int adapterErrorCount;
        #endregion

        
        
        #region Methods ------------------------------------------------------------
        /// <summary>
        /// Setting it changes the driver's read timeout and always pairs it with the 2000 ms
        /// post-connect write timeout.
        /// </summary>
        internal override int PostConnectReadTimeout
        {
            set
            {
                communicationDriver.SetTimeouts(value, PostConnectWriteTimeout);
            }
        }

        /// <summary>
        /// Disposes any previous driver before creating one for the new link type.
        /// </summary>
        void setInterfaceCommunicationType(InterfaceCommunicationType communicationType)
        {
            this.interfaceCommunicationType = communicationType;

            if (this.communicationDriver != null)
            {
                this.communicationDriver.Dispose();
            }

            switch (this.interfaceCommunicationType)
            {
                case InterfaceCommunicationType.Serial:
                    this.communicationDriver = new UARTCommunicationDriver(this.messageLog);
                    break;

                case InterfaceCommunicationType.WiFi:
                    this.communicationDriver = new WifiCommunicationDriver(this.messageLog);
                    break;

                case InterfaceCommunicationType.Bluetooth:
                    this.communicationDriver = new BluetoothCommunicationDriver(this.messageLog);
                    break;
            }
        }

        /// <summary>
        /// Clearing the flag first stops a cancel from an earlier attempt from aborting this one.
        /// The driver is created fresh in InitializeAndOpenConnection, so its own flag also starts
        /// cleared.
        /// </summary>
        internal void ConnectToScanTool(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings, bool disconnectOnResetTimeout = true)
        {
            this.cancelConnect = false;
            InitializeAndOpenConnection(interfaceCommunicationType, connectionSettings);
            connectToScanTool(disconnectOnResetTimeout);
        }


        internal override void Connect(
            InterfaceCommunicationType interfaceCommunicationType, 
            ConnectionSettings connectionSettings,
            CommunicationSettings communicationSettings)
        {
            ConnectToScanTool(interfaceCommunicationType, connectionSettings);
            // Runs only if the connect returns without throwing.
            processCommunicationSettingsOnConnect(communicationSettings);
        }

        void InitializeAndOpenConnection(InterfaceCommunicationType interfaceCommunicationType, ConnectionSettings connectionSettings)
        {
            this.connectionSettings = connectionSettings;
            setInterfaceCommunicationType(interfaceCommunicationType);
            this.communicationDriver.InitializeCommunicator(connectionSettings);

            // Any open failure becomes a ConnectionException whose message is the link-specific
            // resolution text, with the original exception kept as the inner one.
            try
            {
                this.communicationDriver.OpenCommunications();
            }
            catch (Exception ex)
            {
                throw new ConnectionException(ErrorOpeningCommunicationsResolution, ex);
            }
        }

        string ErrorOpeningCommunicationsResolution
        {
            get
            {
                LocalizedStrings localizrdString = new LocalizedStrings();
                // Bluetooth and WiFi each get their own text; serial and any other type fall back
                // to the USB text.
                return (interfaceCommunicationType == InterfaceCommunicationType.Bluetooth) ? localizrdString.GetString("ErrorCommunicatingWithAdapterBluetoothResolution") :
                       (interfaceCommunicationType == InterfaceCommunicationType.WiFi) ? localizrdString.GetString("ErrorCommunicatingWithAdapterWiFiResolution") :
                       localizrdString.GetString("ErrorCommunicatingWithAdapterUsbResolution");
            }
        }

        /// <summary>
        /// Runs its steps in a fixed order with a cancel check between them: confirm the driver is
        /// open, mark the scantool connected, run the driver's pre-connect hook, identify the
        /// device, set echo and rate, log debug data, fetch the device summary for new enough
        /// firmware, reinitialize the ECU side and read the input voltage. Any exception,
        /// cancellation included, reaches handleExceptionDuringConnect.
        /// </summary>
        void connectToScanTool(bool disconnectOnResetTimeout)
		{
            CheckForCancel();

            if (!communicationDriver.IsOpen)
            {
                throw new ConnectionException("There were issues with communicating with the adapter. Please check to make sure it is properly connected to your device.", null);
            }

			adapterErrorCount = 0;
			IsConnectedToScanTool = true;
            communicationDriver.SetConnectedIndicator();
            
            try
			{
                // The hook gets a callback so the driver can query the vehicle connection state
                // while it works.
                communicationDriver.PreConnectToScantool(() => { return IsConnectedToVehicle; });
                CheckForCancel();

				try
				{
					adapterErrorCount = 0;

                    determineDeviceType();
                    CheckForCancel();

					// On the reset-program path the rate is changed with echo off and echo is
					// turned back on. The link is then closed without a reset and the whole
					// connect is repeated through a recursive call.
					if (fromOptimized03001ResetProgram)
					{
						DisableEcho();
						
						this.communicationDriver.ClearInputBuffer();

						ChangeCommunicationRateOnConnect(connectionSettings);

						EnableEcho();

                        Disconnect(false, false);
                        connectToScanTool(disconnectOnResetTimeout);
					}
					else
					{
						DisableEcho();
					}

                    CheckForCancel();

                    // AdapterVersion sends a fresh identify command, so this check costs one more
                    // round trip to the adapter.
                    if (AdapterVersion != null && AdapterVersion.ToString().Contains("2.2"))
                    {
                        // Concatenate the IxtaVel version with the USB command version
                        // so that we properly differentiate the two (in case the electrical
                        // interface is different.

                        if (!productID.StartsWith("IxtaVel_"))
                            productID = "IxtaVel_" + productID;
                    }

                    PrintNoConnectionDebugInformation();
                    CheckForCancel();

					// Only if we're at least v2.3 of the IxtaVel firmware.
					double firmwareVersion;
					// The firmware number is the text after the 8-character prefix, up to the
					// first '/' or '_'. Example: "IxtaVel_2.4/2.5" gives 2.4, which passes;
					// "IxtaVel_2.0_WLAN" gives 2.0, which does not. This summary is fetched in
					// addition to the one in ReinitializeConnectionWithEcu.
					if (productID.Contains("IxtaVel_") && double.TryParse(productID.Substring(8).Split('/', '_')[0], NumberStyles.Float, CultureInfo.InvariantCulture, out firmwareVersion) && firmwareVersion >= 2.3)
					{
						GetDeviceSummary();
                        CheckForCancel();
					}

                    ReinitializeConnectionWithEcu();
                    CheckForCancel();

                    // A fresh AuxiliaryPIDs instance supplies the input voltage pid, and Math.Max
                    // keeps any earlier higher reading.
                    maxVoltageRead = Math.Max(maxVoltageRead, GetDataItemValue(new AuxiliaryPIDs().ScantoolInputVoltage));
                    StatusSnapshot = null;
                    CheckForCancel();
				}
				catch (IOException ex)
				{
			        // An IOException is wrapped here and handled once by the outer catch.
			        throw new ConnectionException("Interface good, but can't establish communications with vehicle", ex);
				}

				// The protocol is logged only when every step before it succeeded.
				this.messageLog.WriteLine("Protocol: " + EnumUtility.GetDescription(this.CommunicationProtocol));
			}
			catch (Exception ex)
			{
                handleExceptionDuringConnect(ex);
			}
		}

        /// <summary>
        /// Turns off the rate change on the stored connection settings once a connect has finished.
        /// </summary>
        void processCommunicationSettingsOnConnect(CommunicationSettings communicationSettings)
        {
            this.connectionSettings.ChangeCommunicationRateOnConnect = false;
        }

        /// <summary>
        /// On the reset-program path the error is not rethrown: the link is closed without a reset
        /// and the connect is tried again. Otherwise the error is logged, the adapter is reset and
        /// disconnected, and the exception is rethrown to the caller.
        /// </summary>
        void handleExceptionDuringConnect(Exception ex)
        {
            if (this.fromOptimized03001ResetProgram)
            {
                messageLog.WriteLine("Conection timeout while connecting from 0300 1 Reset program, forced disconnect manually and connecting again.");

                Disconnect(false, false);
                connectToScanTool(true);
            }
            else
            {
                messageLog.WriteLine("Connect Exception: " + ex);

                Disconnect(resetScantool: true);

                throw ex;
            }
        }

        /// <summary>
        /// Marks the translation matrix valid and the vehicle connected; doDisconnect clears both.
        /// </summary>
        internal override void FinalizeConnectionToVehicle()
		{
            translationMatrixInvalid = false;
			IsConnectedToVehicle = true;
		}

        /// <summary>
        /// Sets both this class's flag and the driver's, so whichever check runs first aborts the
        /// connect.
        /// </summary>
        internal override void CancelConnect()
        {
            this.cancelConnect = true;
            this.communicationDriver.CancelConnect();
        }
        /// <summary>
        /// Throws InvalidOperationException once a cancel has been requested. Outside the
        /// reset-program path, the outer catch in connectToScanTool then disconnects and rethrows
        /// it.
        /// </summary>
        void CheckForCancel()
        {
            if (cancelConnect)
            {
                if (this.messageLog != null)
                    messageLog.WriteLine("Connection cancelled.");

                throw new InvalidOperationException("Connection cancelled.");
            }
        }
        internal override string AdapterName
        {
            get { return "USB Interface"; }
        }

        /// <summary>
        /// Devices whose product ID lacks the prefix reload the translation matrix. A full
        /// reinitialization also re-identifies the adapter before the ECU step.
        /// </summary>
        internal override void ReinitializeConnection(bool fullReinitialization = false)
        {
            if (!productID.Contains("IxtaVel"))
            {
                loadTranslationMatrix();
            }

            if (fullReinitialization)
            {
            	ReinitializeConnectionWithScantool();
            }

            ReinitializeConnectionWithEcu();
        }

        /// <summary>
        /// Re-identifying refreshes productID and the controller; the rate change runs only for
        /// product IDs containing the prefix.
        /// </summary>
        void ReinitializeConnectionWithScantool()
        {
            determineDeviceType();

            if (productID.Contains("IxtaVel"))
            {
                // This should only happen with the newer IxtaVel devices...
                ChangeCommunicationRateOnConnect(connectionSettings);
            }

            DisableEcho();
        }

        /// <summary>
        /// Only product IDs containing the prefix get a device summary and the default header and
        /// tester address. For other devices this step does nothing.
        /// </summary>
        void ReinitializeConnectionWithEcu()
        {
            if (productID.Contains("IxtaVel"))
            {
                // This should only happen with the newer IxtaVel devices...
                GetDeviceSummary();

                SetHeader(VehicleCommunicationProtocol.DefaultHeader);
                SetToolAddress(VehicleCommunicationProtocol.DefaultTesterAddress);
            }
        }

        /// <summary>
        /// Takes the product ID from the second line of the identify reply: the text after the
        /// first '(', minus its last character, with the first letter upper-cased. Example: "Tool
        /// (abc)" gives "abc)", then "abc", then "Abc". A line without '(' keeps the whole line
        /// minus its last character, and a reply of fewer than two lines throws.
        /// </summary>
        void determineDeviceType()
        {
            var infoResponse = Identify().Replace(Environment.NewLine, "\n").Split('\n');
            productID = infoResponse[1].Substring(infoResponse[1].IndexOf('(') + 1);
            productID = productID.Substring(0, productID.Length - 1);
            if (productID.Length > 1)
            {
                productID = productID.Substring(0, 1).ToUpper() + productID.Substring(1);
            }

            // For these IDs the text is normalized: letters are upper-cased, other characters are
            // kept, and everything from the first '-' is dropped. Example: "ELM327 v1.5-x" becomes
            // "ELM327 V1.5".
            if (productID.IndexOf("ELM") >= 0 || productID.IndexOf("ballon") >= 0)
            {
                StringBuilder sb = new StringBuilder();

                foreach (var character in productID)
                {
                    if (Char.IsLetter(character))
                    {
                        sb.Append(Char.ToUpper(character));
                    }
                    else if (character.Equals('-'))
                    {
                        break;
                    }
                    else
                    {
                        sb.Append(character);
                    }
                }

                productID = sb.ToString().Trim();
                sb.Clear();
            }

            // Only these exact IDs pick a controller; any other ID leaves the controller as it was
            // before.
            switch (productID)
            {
                case "IxtaVel_2.0":
                    this.controller = new IxtaVel_2_0_UsbController(this);
                    break;

                case "IxtaVel_2.0_WLAN":
                    this.controller = new IxtaVel_2_0_WifiController(this);

                    if (fromOptimized03001ResetProgram)
                    {
                        ((IxtaVel_2_0_WifiController)this.controller).ResetController();
                    }
                    break;

                case "IxtaVel_2.1":
                    this.controller = new IxtaVel_2_1_Controller(this);
                    break;

                case "IxtaVel_2.1/2.2":
                    this.controller = new IxtaVel_2_1_Controller(this);
                    break;

                case "IxtaVel_2.3":
                    this.controller = new IxtaVel_2_3_Controller(this);
                    break;

                case "IxtaVel_2.4/2.5":
                    this.controller = new IxtaVel_2_4_Controller(this);
                    break;
            }
            
            // This also matches "IxtaVel_2.0_WLAN", so on the reset-program path that controller
            // is reset twice.
            if (productID.Contains("IxtaVel_2.0_W"))
            {
                ((IxtaVel_2_0_WifiController)this.controller).ResetController();
            }

            this.workaroundBuggyElmLineEndings = (productID != null && productID.Contains("Metry"));
        }

        /// <summary>
        /// A user disconnect on WiFi first reinitializes the connection and resets the controller.
        /// With resetScantool, a reset command is sent and BufferFull is awaited before the
        /// controller is reset. doDisconnect always runs last.
        /// </summary>
        internal override void Disconnect(bool resetScantool = true, bool isUserDisconnecting = false)
        {
            if (isUserDisconnecting && this.interfaceCommunicationType == InterfaceCommunicationType.WiFi)
            {
                this.ReinitializeConnection();

                // Reset the controller.
                if (this.controller != null) 
                    this.controller.ResetController();
            }

            if (resetScantool)
            {
                SendCommandAndExpectResponse(ELMCommands.Reset, ELMResponses.BufferFull);

                // Reset the controller.
                if (this.controller != null) 
                    this.controller.ResetController();
            }

			doDisconnect();
		}

    	/// <summary>
    	/// Streams and the driver are closed only when both the writer and the reader exist. The
    	/// flag and controller resets run in every case, so calling this again only repeats those
    	/// resets.
    	/// </summary>
    	void doDisconnect()
        {
            if (this.writer != null && this.reader != null)
            {
                writer.Close();
                reader.Close();
                communicationDriver.CloseCommunications();

                writer = null;
                reader = null;
            }

			translationMatrixInvalid = true;

            IsConnectedToScanTool = false;
            IsConnectedToVehicle = false;

            if (this.controller != null)
            {
                this.controller.Reset();
            }
        }

        protected void Write(string data)
        {
            try
            {
                writer.Write(data);
            }
            catch (IOException)
            {
                // The port is cleaned up and the IOException is passed on to the caller.
                cleanupPortOnIOException();
                throw;
            }
        }

        void cleanupPortOnIOException()
        {
            // NOTE: "this is a bit of a hack"...
            // Disposing of the StreamWriter and StreamReader without doing a 'Flush'
            // results in any buffered data in the StreamWriter being lost and the
            // StreamWriter is unusable from this point onwards.  Flush doesn't work
            // in this case due to the IOException (because flush blocks until the
            // data is correctly applied to the stream).
            //
            // The BaseStream belongs to StreamWriter/StreamReader is our responsibility
            // to dispose of.  This is because we want to do some configuration the serial
            // port at a later date.  By disposing of the Stream, it will be disposed of in the 
            // following code. So, we create a new base stream, configure the port and create a new
            // StreamWriter and StreamReader based on this base stream.
            writer = null;
            reader.Close();

            communicationDriver.CloseCommunications();
        }

        /// <summary>
        /// Only serial links change rate. The divisor sent is 1 at 115200 baud and 200 (hex C8) at
        /// any other rate. The local port is then switched to the same baud rate, a second command
        /// is sent, and after a 200 ms pause the input buffer is cleared.
        /// </summary>
        void ChangeCommunicationRateOnConnect(ConnectionSettings connectionSettings)
        {
            if (connectionSettings is SerialConnectionSettings)
            {
                SendCommandAndExpectResponse(ELMCommands.SetBaudRateDivisor, string.Format("{0:X}", ((SerialConnectionSettings)connectionSettings).Baudrate == 115200 ? 1 : 200));
                ((UARTCommunicationDriver)this.communicationDriver).SetBaudRateWithCurrentSettings(((SerialConnectionSettings)connectionSettings).Baudrate);

                SendCommandAndExpectResponse("ATZZ", string.Empty);
                Thread.Sleep(200);

                this.communicationDriver.ClearInputBuffer();
            }
        }

        void EnableEcho()
		{
			if (!echoOn)
			{
				SendCommandAndExpectResponse(ELMCommands.EnableEcho);
				echoOn = true;
			}
		}

		void DisableEcho()
		{
			if (echoOn)
			{
				SendCommandAndExpectResponse(ELMCommands.DisableEcho);
				echoOn = false;
			}
		}

        /// <summary>
        /// With a controller the call is delegated; otherwise the wait time is sent as milliseconds
        /// divided by 4, in one byte. Example: 200 ms sends 50. At 1024 ms or more the value wraps
        /// around, since the byte cast keeps only the low 8 bits.
        /// </summary>
        internal override void SetScanToolWaitTime(int milliseconds)
        {
            if (this.controller != null)
            {
                this.controller.SetScanToolWaitTime(milliseconds);
            }

            else
            {                
                SendCommandAndExpectResponse(string.Format(ELMCommands.SetWaitTimeFormatString, Misc.ByteToHexString((byte)(milliseconds / 4))));
            }
        }

        /// <summary>
        /// Without a controller, the high and low times go to programmable parameters 6 and 8, and
        /// activateImmediately decides whether a warm start follows.
        /// </summary>
        internal override void SetKWPFastInitTime(int lowTimeMsec, int highTimeMsec, bool activateImmediately)
		{
            if (this.controller != null)
            {
                this.controller.SetKWPFastInitTime(lowTimeMsec, highTimeMsec, activateImmediately);
            }

            else
            {
                SetProgrammableParameters(activateImmediately, new ProgrammableParameter(6, highTimeMsec), new ProgrammableParameter(8, lowTimeMsec));
            }
		}

		/// <summary>
		/// The parameters are always written; performWarmStartReset only adds a warm start
		/// afterwards, which expects BufferFull as its reply.
		/// </summary>
		internal void SetProgrammableParameters(bool performWarmStartReset, params ProgrammableParameter[] parameters)
		{
			if (performWarmStartReset)
			{
                SetProgrammableParametersNoReset(parameters);
				SendCommandAndExpectResponse(ELMCommands.WarmStart, ELMResponses.BufferFull);
			}
			else
			{
                SetProgrammableParametersNoReset(parameters);
			}
		}

		
		internal override void ResynchronizeCommunications()
		{
			this.communicationDriver.ClearInputBuffer();
		}

		internal override void CloseProtocol()
		{
			SendCommandAndExpectResponse(ELMCommands.CloseProtocol);
		}

        internal override int AdapterErrorCount
        {
            get { return this.adapterErrorCount; }
        }

        
        /// <summary>
        /// Each read sends an identify command and parses the first reply line from character 14
        /// on. A short line, or text that is not a version, lands in the catch and gives null.
        /// </summary>
        internal Version AdapterVersion
		{
			get
			{
				try
				{
                    string resultString = SendCommand(ELMCommands.Identify);
                    var infoResponse = resultString.Replace(Environment.NewLine, "\n").Split('\n');
					return new Version(infoResponse[0].Substring(14));
				}
				catch
				{
					return null;
				}
			}
		}
		
		internal override int ReadTimeout
		{
			get { return this.communicationDriver.ReadTimeout; }
		}

		internal override int WriteTimeout
		{
			get { return this.communicationDriver.WriteTimeout; }
		}
        
        /// <summary>
        /// A null header falls back to the default header. Only CAN links send anything. The header
        /// combines the priority byte, the functional addressing header and
        /// activeCANExtendedAddress, so code that changes the extended address calls this again.
        /// </summary>
        internal override void SetHeader(OBDHeader header)
		{
            if (header == null)
            {
                this.activeHeader = VehicleCommunicationProtocol.DefaultHeader;
            }
            else
            {
                this.activeHeader = header;
            }

			if (usingCANInterface)
			{
				if (controller != null)
                {
                    controller.SetPriorityAndFunctionalAddressingHeaders(this.activeHeader.PriorityByte, this.activeHeader.FunctionalAddressingHeader + activeCANExtendedAddress);
                }
                else
                {
                    SendCommandAndExpectResponse(ELMCommands.SetHeaders, this.activeHeader.PriorityByte + this.activeHeader.FunctionalAddressingHeader + activeCANExtendedAddress);
                }
			}
		}

        /// <summary>
        /// Only CAN links get the tester address; on other links the call does nothing.
        /// </summary>
        internal override void SetToolAddress(byte address)
        {
            if (usingCANInterface)
            {
                if (controller != null)
                {
                    controller.SetTesterAddress(address);
                }
                else
                {
                    SendCommandAndExpectResponse(ELMCommands.SetTesterAddress, address);
                }
            }
        }

		/// <summary>
		/// Nothing happens on non-CAN links, or when a null message arrives while custom flow
		/// control is already off. A null message with custom flow control on returns to mode 0 and
		/// clears the extended address. A message with an extended address uses mode 2; any other
		/// message uses mode 1.
		/// </summary>
		internal override void SetCANFlowControlMessage(CANFlowControlMessage flowControlMessage)
		{
            if (usingCANInterface && (flowControlMessage != null || customFlowControlEnabled))
			{
				if (flowControlMessage == null)
				{
					this.customFlowControlEnabled = false;
                    if (controller != null)
                    {
                        controller.SetCanFlowControlMessage(flowControlMessage);
                    }
                    else
                    {
                        SendCommandAndExpectResponse(ELMCommands.SetCANFlowControlMode0);
                        
                        this.activeCANExtendedAddress = 0x00;
                        this.SetHeader(this.activeHeader);
                    }
				}
				else
				{
					this.customFlowControlEnabled = true;

                    if (controller != null)
                    {
                        controller.SetCanFlowControlMessage(flowControlMessage);
                    }
                    else
                    {
                        if (flowControlMessage.ExtendedAddress != null)
                        {
                            SetCANFlowControlMode2(flowControlMessage);
                        }
                        else
                        {
                            SetCANFlowControlMode1(flowControlMessage);
                        }
                    }
				}
			}
		}

        /// <summary>
        /// The extended address is stored before SetHeader so the re-sent header includes it; the
        /// flow control header and data bytes follow.
        /// </summary>
        void SetCANFlowControlMode2(CANFlowControlMessage flowControlMessage)
        {
            SendCommandAndExpectResponse(ELMCommands.SetCANFlowControlMode2);
            SendCommandAndExpectResponse(ELMCommands.SetCANExtendedAddress + Misc.ByteToHexString((byte)flowControlMessage.ExtendedAddress));
            this.activeCANExtendedAddress = ((byte)flowControlMessage.ExtendedAddress);

            SetHeader(this.activeHeader);

            SendCommandAndExpectResponse(ELMCommands.SetFlowControlHeader + flowControlMessage.Header);
            SendCommandAndExpectResponse(ELMCommands.SetCANFlowControlDataBytes + Misc.ByteToHexString(flowControlMessage.Data));
        }

        /// <summary>
        /// Mode 1 clears the extended address and re-sends the header without it, then sets the
        /// flow control header and data.
        /// </summary>
        void SetCANFlowControlMode1(CANFlowControlMessage flowControlMessage)
        {
            SendCommandAndExpectResponse(ELMCommands.SetCANFlowControlMode1);

            this.activeCANExtendedAddress = 0x00;
            this.SetHeader(this.activeHeader);

            SendCommandAndExpectResponse(ELMCommands.SetFlowControlHeader + flowControlMessage.Header);
            SendCommandAndExpectResponse(ELMCommands.SetCANFlowControlDataBytes + Misc.ByteToHexString(flowControlMessage.Data));
        }

		/// <summary>
		/// Adaptive timing is turned off first. Auto runs detection, which sets the protocol; a
		/// fixed protocol clears AdapterCommunicationDetails.
		/// </summary>
		internal override void SetObdProtocol(CommunicationProtocol obdProtocol)
		{
			SendCommandAndExpectResponse(ELMCommands.DisableAdaptiveTiming);

            if (obdProtocol == CommunicationProtocol.Auto)
            {
                this.CommunicationProtocol = DetectObdProtocol();
            }
            else
            {
                this.CommunicationProtocol = obdProtocol;
                this.AdapterCommunicationDetails = String.Empty;
            }
		}

		internal override void EnableBypassInitializationSequence()
		{
			SendCommandAndExpectResponse(ELMCommands.BypassInitializationSequence);
		}

		/// <summary>
		/// This setter and the other ISO setters below return at once on CAN links.
		/// </summary>
		internal override void SetISOBaudRate(ISOBaudRate baudRate)
		{
            if (usingCANInterface)
            {
                return;
            }

			// Only 5000 and 10400 baud send a command; any other value sends nothing.
			switch (baudRate)
			{
				case ISOBaudRate.Baud5000: SendCommandAndExpectResponse(ELMCommands.SetISOBaudRate + "F"); break;
				case ISOBaudRate.Baud10400: SendCommandAndExpectResponse(ELMCommands.SetISOBaudRate + "6"); break;
			}
		}

		internal override void SetISOWakeupMessage(VehicleMessage message)
		{
            if (usingCANInterface)
            {
                return;
            }

        	SendCommandAndExpectResponse(ELMCommands.SetISOWakeupMessage + message.ToString());
		}

		internal override void SetISOInitializationAddress(byte address)
		{
            if (usingCANInterface)
            {
                return;
            }

			SendCommandAndExpectResponse(ELMCommands.SetISOInitAddress + Misc.ByteToHexString(address));
		}

		internal override void SetCANBaudRate(int baudrateBps)
		{
            if (controller != null)
            {
                controller.SetCanBaudRate(baudrateBps);
            }
            else
            {
                // With an open port p1 is 1, and the divisor is 4000000 / (kbps × 50). Example:
                // 500000 bps gives 500 × 50 = 25000, and 4000000 / 25000 = 160.
                int p1 = this.communicationDriver.IsOpen ? 1 : 0;
                int p2 = 4000000 / (((baudrateBps / 1000) * 50) * p1);
                SendCommandAndExpectResponse(ELMCommands.SetBaudRateDivisor + Misc.ByteToHexString((byte)p2));
                SendCommandAndExpectResponse("AT PP 2A OFF");

                // Only 250000 and 500000 bps write a new value; other rates switch the parameter
                // off and back on without changing it.
                if (baudrateBps == 250000)
                {
                    SendCommandAndExpectResponse("AT PP 2A SV 9A");
                }
                else if (baudrateBps == 500000)
                {
                    SendCommandAndExpectResponse("AT PP 2A SV 32");
                }

                SendCommandAndExpectResponse("AT PP 2A ON");
            }
		}

		internal override void SetTimeouts(int readTimeout, int writeTimeout)
		{
			communicationDriver.SetTimeouts(readTimeout, writeTimeout);
		}

        /// <summary>
        /// Runs only when the blacklist is active. It sends each available module's ECU id request
        /// and logs the module names with their replies as one block.
        /// </summary>
        internal override void PrintNoConnectionDebugInformation()
        {
            if (!CommunicationSettings.IsBlacklistActive)
            {
                return;
            }

            var connectionDebugInfo = new StringBuilder();
            connectionDebugInfo.AppendLine("No Connection Information");
            connectionDebugInfo.Append("--------------------------------");
            connectionDebugInfo.AppendLine();

            foreach (var module in EcuModuleCommand.AvailableModulesForCommunication)
            {
                var result = SendCommandAndExpectResponse(module.EcuIdRequestCommand);

                connectionDebugInfo.Append(module.Name);
                connectionDebugInfo.Append(result);
                connectionDebugInfo.AppendLine();
            }

            connectionDebugInfo.AppendLine();
            connectionDebugInfo.Append("--------------------------------");

            messageLog.WriteLine(connectionDebugInfo.ToString());
        }

		internal void SetPowerSaveSettings(PowerSaveSettings powerSaveSettings)
		{
			// NoLowPower writes FF under both prefixes. Every other mode writes FF under the "1
			// 0C" prefix and then a mode-specific value under "0 0C"; a mode matching none of the
			// branches writes only that first line. A timeout is written as two hex digits, so 30
			// minutes becomes "1E".
			if (powerSaveSettings.Mode == PowerSaveMode.NoLowPower)
			{
				SendCommandAndExpectResponse(ELMCommands.SetProgrammableParameters + "0 0C FF");
				SendCommandAndExpectResponse(ELMCommands.SetProgrammableParameters + "1 0C FF");
			}
			else
			{
				SendCommandAndExpectResponse(ELMCommands.SetProgrammableParameters + "1 0C FF");

				if (powerSaveSettings.Mode == PowerSaveMode.EnableLowPowerAfterTimeout)
				{
					SendCommandAndExpectResponse(ELMCommands.SetProgrammableParameters + "0 0C " + powerSaveSettings.CommunicationLossTimeoutMinutes.ToString("X2"));
				}
                else if (powerSaveSettings.Mode == PowerSaveMode.EnableLowPowerNow)
                {
                    SendCommandAndExpectResponse(ELMCommands.SetProgrammableParameters + "0 0C 1");
                }
                else if (powerSaveSettings.Mode == PowerSaveMode.DisableLowPowerAfterTimeout)
                {
                    SendCommandAndExpectResponse(ELMCommands.SetProgrammableParameters + "0 0C 01");
                }
			}
		}
        #endregion


        #region Destructor ---------------------------------------------------------

        /// <summary>
        /// Disconnects without sending a reset, then disposes the driver if one was ever created.
        /// </summary>
        public override void Dispose()
        {
            Disconnect(resetScantool: false);

            if (this.communicationDriver != null)
            {
                this.communicationDriver.Dispose();
            }
        }
		#endregion


        static ElmCommunicator()
		{
		    MessageTerminator = "\r\n";
        }

		#region Subclasses ---------------------------------------------------------

		/// <summary>
		/// Nested holder of device-specific command strings. As in ELMCommands, its static readonly
		/// fields can only be assigned from this class's static initialization.
		/// </summary>
		static class IxtaVelCommands
		{
			internal readonly static string FirmwareID;
			internal readonly static string HardwareDeviceID;
			internal readonly static string DeviceSummary;
			internal readonly static string SerialNumber;
			internal readonly static string ManufacturerID;
			internal readonly static string GetPowerSaveSettings;
			internal readonly static string LEDsOn;
			internal readonly static string LEDsOff;
            internal readonly static string SetCANBaudRate;
		}
		#endregion
	}
}

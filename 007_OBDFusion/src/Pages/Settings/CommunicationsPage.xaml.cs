using Microsoft.Maui.Storage;
using OBDFusion.Pages.Common;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Drivers.Bluetooth;
using WelmeBex.OBD2.Communications.Drivers.BluetoothLE;
using WelmeBex.OBD2.Communications.Drivers.USB;
using WelmeBex.OBD2.Communications.Drivers.WiFi;
using WelmeBex.OBD2.Communications.Settings;
using WelmeBex.OBD2.OBD.CommunicationManagement;
using WelmeBex.OBD2.OBD.CommunicationManagement.FastPolling;
using WelmeBex.OBD2.Specifications.ReceivedData;
using WelmeBex.Utilities.Settings;
using WelmeBex.OBD2.Specifications;
using WelmeBex.OBD2.Support.Exceptions;

namespace OBDFusion.Pages.Settings;

public partial class CommunicationsPage : LifecycleContentPage
{
    /// <summary>
    /// Switches fast polling on or off by dropping the adapter connection, saving the new mode and
    /// reconnecting so that the mode applies to the new session.
    /// </summary>
    private void BeginConfigureFastPolling(bool isOn)
    {
        // Stays set while the change runs. It is cleared only in the finally block, so a failed
        // reconnect still releases it.
        _loading = true;
        // Disconnects before the mode is saved, so the current session never runs under a mode
        // that differs from the stored one.
        CommunicationManager.Disconnect();

        WorkingMessage = Localization.Translation(I18N.Configuring);
        // The save and reconnect run inside DoWork while WorkingMessage shows the configuring
        // text.
        DoWork(() =>
        {
            try
            {
                // The mode is stored before Connect, so the reconnect picks up the new value. If
                // Connect throws, the new mode stays saved.
                Preferences.FastPollingMode = isOn
                    ? FastPollingMode.Enabled
                    : FastPollingMode.Disabled;
                CommunicationManager.Connect();
            }
            catch (Exception ex)
            {
                // Errors from saving or reconnecting go to the error service rather than escaping
                // DoWork.
                ErrorService.HandleError(ex);
            }
            finally
            {
                // Clearing the message and the flag in finally ends the working state on success
                // and on failure alike.
                WorkingMessage = string.Empty;
                _loading = false;
            }
        });
    }

    #region Bluetooth

    /// <summary>
    /// Stores the selected device identifier as it is passed in.
    /// </summary>
    private void OnBluetoothDeviceChanged(string mac)
    {
        Preferences.BluetoothDeviceId = mac;
    }

    private void OnNumericOptionChanged(int value)
    {
    }

    #endregion

    #region WiFi

    private void OnWiFiDeviceChanged(WifiDevice item)
    {
        // Address and port are saved together so the stored WiFi target always names one device.
        Preferences.WiFiDeviceIp = item.IpAddress;
        Preferences.WiFiDevicePort = item.Port;
    }

    #endregion

    private void OnBluetoothLEConnectionModeChanged(BluetoothLEConnectionMode mode)
    {
    }

    private void OnInterfaceCommunicationTypeChanged(InterfaceCommunicationType type)
    {
    }

    private void OnConnectionOptionToggled(bool value)
    {
    }

    private void OnAdapterOptionToggled(bool value)
    {
    }

    private void OnAdapterValueChanged(int value)
    {
    }

    private void OnProtocolOptionToggled(bool value)
    {
    }

    private void OnCommunicationProtocolChanged(CommunicationProtocol protocol)
    {
    }

    private void OnProtocolSettingToggled(bool value)
    {
    }

    #region connectionmodes

    private void OnConnectionModeChanged(ConnectionMode mode)
    {
    }

    private void OnConnectionModeOptionToggled(bool value)
    {
    }

    private void OnPollingOptionToggled(bool value)
    {
    }

    #endregion
}

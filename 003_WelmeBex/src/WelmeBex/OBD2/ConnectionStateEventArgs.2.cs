using System;

namespace WelmeBex.OBD2
{
  /// <summary>
  /// When an obd2 interface connects or disconnects
  /// </summary>
  public class ConnectionStateEventArgs : EventArgs
  {
    public bool Connected { get; private set; }

    /// <summary>
    /// True when the user asked for the disconnect, so handlers can tell it apart from a lost link.
    /// </summary>
    public bool IsUserDisconnecting { get; private set; }

    public ConnectionStateEventArgs(bool connected, bool isUserDisconnecting)
    {
      this.Connected = connected;
      this.IsUserDisconnecting = isUserDisconnecting;
    }
  }
}

using System;

namespace WelmeBex.OBD2
{
  /// <summary>
  /// Connection Status Details
  /// </summary>
  /// <remarks>This returns more details about the boolean status that is returned from the IObdConnection IsTopLevelConnected property</remarks>
  public class ConnectionStatusDetailsEventArgs : EventArgs
  {
    /// <summary>
    /// The internal setter lets the library change Connecting after construction. Outside code can
    /// only read it.
    /// </summary>
    public bool Connecting { get; internal set; }

    /// <summary>
    /// This overload leaves Connecting false.
    /// </summary>
    public ConnectionStatusDetailsEventArgs(bool interfaceConnected, bool ecuConnected)
    {
      this.InterfaceConnected = interfaceConnected;
      this.ECUConnected = ecuConnected;
    }

    public ConnectionStatusDetailsEventArgs(bool interfaceConnected, bool ecuConnected, bool connecting)
    {
      this.InterfaceConnected = interfaceConnected;
      this.ECUConnected = ecuConnected;
      this.Connecting = connecting;
    }

    public bool InterfaceConnected { get; private set; }

    public bool ECUConnected { get; private set; }
  }
}

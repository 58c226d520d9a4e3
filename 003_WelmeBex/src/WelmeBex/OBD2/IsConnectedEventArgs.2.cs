/*
 * Event data reporting whether a connection is established and whether a user cancelled it, both
 * set once in the constructor.
 */
using System;

namespace WelmeBex.OBD2
{
  public class IsConnectedEventArgs : EventArgs
  {
    public bool IsConnected { get; private set; }

    public bool IsUserCancelled { get; private set; }

    public IsConnectedEventArgs(bool isConnected, bool isUserCancelled)
    {
      this.IsConnected = isConnected;
      this.IsUserCancelled = isUserCancelled;
    }
  }
}

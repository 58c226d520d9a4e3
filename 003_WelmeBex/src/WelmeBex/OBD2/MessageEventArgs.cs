/*
 * Event data type whose constructor takes a message string.
 */
using System;

namespace WelmeBex.OBD2
{
  public class MessageEventArgs : EventArgs
  {
    public MessageEventArgs(string message)
    {
    }
  }
}

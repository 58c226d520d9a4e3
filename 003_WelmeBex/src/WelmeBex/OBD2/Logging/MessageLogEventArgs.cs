/*
 * Event data carrying one log message string, which Message and Text both return unchanged.
 */
using System;

namespace WelmeBex.OBD2.Logging;

public class MessageLogEventArgs : EventArgs
{
    private readonly string message;
        
    public MessageLogEventArgs(string message)
    {
        this.message = message;
    }

    public string Message
    {
        get { return message; }
    }

    public string Text => message;
}

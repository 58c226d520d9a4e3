/*
 * Immutable event data pairing a caption with a message, both fixed at construction; the
 * constructor takes the caption first, so passing the arguments the other way round swaps the two
 * properties.
 */
using System;

namespace WelmeBex.OBD2;

public class UserMessageEventArgs : EventArgs
{
    private readonly string _caption;
    private readonly string _message;

    public UserMessageEventArgs(string caption, string message)
    {
        _caption = caption;
        _message = message;
    }

    public string Caption
    {
        get
        {
            return _caption;
        }
    }

    public string Message
    {
        get
        {
            return _message;
        }
    }
}

using System;

namespace WelmeBex.OBD2.Communications;

/// <summary>
/// Custom timeout exception that provides the total number of millisecond of timeout
/// </summary>
internal class CommunicationTimeoutException : TimeoutException
{
    private double totalMilliseconds;
    public double TotalMilliseconds
    {
        get { return totalMilliseconds; }
        set { totalMilliseconds = value; }
    }
}

namespace WelmeBex.OBD2.Enhanced
{
    /// <summary>
    /// The CAN bus speed a network runs on: high speed on pins 6 and 14, medium speed on pins 3 and 11.
    /// </summary>
    public enum EnhancedNetworkType
    {
        High,
        Medium
    }
}

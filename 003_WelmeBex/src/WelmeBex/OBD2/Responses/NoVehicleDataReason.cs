namespace WelmeBex.OBD2.Responses
{
    [System.Reflection.Obfuscation(Exclude = false)]
    public enum NoVehicleDataReason
    {
        Unknown,                           // Some other error, could be msg failure
        CommandIsBlacklisted,          // Connection/vehicle does not support this
        NoDataResponse,                    // ECU responded with just a 'NODATA' response
        UnknownCommandResponse,            // ECU with a '???' response (bad command)
        CanErrorResponse,                  // Can error response (bad command or odd message)
        DataNotInCache,                    // No cache value for a cachable message (UDS clear DTC)
    }
}

namespace WelmeBex.OBD2;

/// <summary>
/// Provides the VIN or CALIDs for a vehicle in the old, delimited format.
/// </summary>
/// <remarks>
/// This will no longer be supported in a future version.
/// </remarks>
public class VehicleFingerprintLegacy
{
    /// <summary>
    /// The fingerprint holds either a VIN or delimited CALIDs, and IsVin says which.
    /// </summary>
    private readonly string _fingerprint;
    /// <summary>
    /// This flag is the only way to tell the two formats apart in this type, because the string
    /// itself carries no marker.
    /// </summary>
    private readonly bool _isVin;

    /// <summary>
    /// Gets the VIN or CALID(s) to pass to the <see cref="VehicleConfiguration"/> or <see cref="VehicleInformation"/> when they are created.
    /// </summary>
    /// <remarks>
    /// For pre-OBD2 vehicles, this is a delimited string of CALIDs.  The values can be used to compare to a database of known values.
    /// For OBD2 vehicles, this is the VIN (Vehicle Identification Number).
    /// </remarks>
    public string Fingerprint => _fingerprint;

    /// <summary>
    /// Gets if the VIN is available.
    /// </summary>
    /// <remarks>
    /// For OBD2 vehicles, the VIN can be used to identify a vehicle through online databases such as the National Highway Traffic Safety Administration's (NHTSA) databases
    /// at www.nhtsa.gov.  Since the VIN is only available for OBD2 vehicles, it can be used to determine if the old fingerprint is a CALID or a VIN.  However, since the
    /// new <see cref="VehicleIdentifier.Fingerprint"/> property is space delimited, it can be separated out and will be a VIN if it is 17 characters.
    /// </remarks>
    public bool IsVin => _isVin;
}

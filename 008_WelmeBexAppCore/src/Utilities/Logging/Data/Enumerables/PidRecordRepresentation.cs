using WelmeBex.OBD2.ECU;
using WelmeBex.Utilities.Locations;
using WelmeBex.Utilities.Results;

namespace WelmeBex.Utilities.Logging.Data.Enumerables;

/// <summary>
/// One record of a data log: a PID's value, with the frames of every record of that PID.
/// </summary>
public record PidRecordRepresentation(string Pid, object Value, IReadOnlyList<FrameRepresentation> Frames) : ValueUnitResult(Value);

/// <summary>
/// The bytes a record was read from, and when; a GPS record's bytes are its latitude and longitude
/// as two little-endian doubles.
/// </summary>
public record FrameRepresentation(TimeSpan Time, byte[] Bytes)
{
    public Location ToMapLocation() => new(new LatLon(BitConverter.ToDouble(Bytes, 0), BitConverter.ToDouble(Bytes, 8)));
}

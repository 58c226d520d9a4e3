using System;
using WelmeBex.OBD2.ELM;

namespace WelmeBex.OBD2;

/// <summary>
/// Provides the functional ID of an ECU (electronic control unit).
/// </summary>
public class EcuId : IComparable
{
    /// <summary>
    /// Only the two byte Id is used in CompareTo and ToString, so ExtendedId and Variant never
    /// affect ordering or the text form.
    /// </summary>
    private readonly ushort _id;
    /// <summary>
    /// By default there is no extended header byte until one is set internally.
    /// </summary>
    private byte _extendedId = FunctionalAddresses.NoHeader;
    private byte _variant;

    /// <summary>
    /// Initialization address that every OBD module answers on K-line.
    /// </summary>
    internal const byte OBDAllSystems = 0x13;

    public EcuId(ushort id)
    {
        _id = id;
    }

    /// <summary>
    /// Gets the raw ECU Id (2 bytes).
    /// </summary>
    public ushort Id
    {
        get => _id;
    }

    /// <summary>
    /// Gets the extended ECU Id (1 byte).
    /// </summary>
    /// <remarks>
    /// This is used when 3 bytes are needed for the header to communicate with the ECU.
    /// </remarks>
    public byte ExtendedId
    {
        get => _extendedId;
        internal set => _extendedId = value;
    }

    /// <summary>
    /// Gets or sets the variant used to represent the ECU.
    /// </summary>
    internal byte Variant
    {
        get => _variant;
        set => _variant = value;
    }

    public override string ToString()
    {
        // The Id is formatted as four uppercase hex digits, so for example 2024 decimal gives
        // 07E8.
        return $"{_id:X4}";
    }

    /// <summary>
    /// Compares the current instance with another object of the same type and returns an integer that indicates whether the
    /// current instance precedes, follows, or occurs in the same position in the sort order as the other object.
    /// </summary>
    /// <param name="obj">An object to compare with this instance.</param>
    /// <returns>
    /// A signed integer that indicates the relative order of the objects being compared. The return value has the following meanings: Value Meaning Less than zero This instance precedes obj in the sort order. Zero This instance
    /// occurs in the same position in the sort order as obj. Greater than zero This instance follows obj in the sort order.
    /// </returns>
    /// <exception cref="ArgumentException">obj is not the same type as this instance.</exception>
    /// <summary>
    /// Two ids are the same module when their address and extended address match.
    /// </summary>
    public override bool Equals(object obj)
    {
        return obj is EcuId other && other._id == _id && other._extendedId == _extendedId;
    }

    public override int GetHashCode()
    {
        return HashCode.Combine(_id, _extendedId);
    }

    public int CompareTo(object obj)
    {
        // A null argument or any other type throws rather than returning a sort position.
        if (obj is not EcuId other)
        {
            throw new ArgumentException("Object must be of type EcuId");
        }

        return _id.CompareTo(other._id);
    }
}

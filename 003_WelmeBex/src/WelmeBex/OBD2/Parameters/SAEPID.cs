/*
 * Standard OBD-II PID whose unique id is its number in decimal, which the SAE loader in PID parses
 * back.
 */
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

/// <summary>
/// Represents an intrinsic OBD-II PID.
/// </summary>
public partial class SAEPID : PID
{
    internal SAEPID(string name, int number, int subResponse, bool isNumeric, PIDConverter converter, UpdatePriority priority, UnitCategory unitCategory, UnitedBounds bounds, bool isInternal)
        : base(name, number, isNumeric, converter, priority, unitCategory, bounds, new UniqueId(number.ToString()))
    {
        this.SubResponse = subResponse;
        this.units = (int)unitCategory;
        this.isInternal = isInternal;
    }

    private readonly int units;
    private readonly bool isInternal;

    public override string ShortDescription => this.Name;

    public override PIDType PIDType => PIDType.SAE;

    internal bool IsInternal => this.isInternal;

    /// <summary>
    /// The two mode 22 address bytes split the number: 0x1234 gives high byte 0x12 and low byte
    /// 0x34, and bits above 16 are dropped.
    /// </summary>
    internal byte Mode22AddressHighByte => (byte)((this.Number & 0xFF00) >> 8);

    internal byte Mode22AddressLowByte => (byte)(this.Number & 0xFF);
}

/*
 * Defines an SAE PID for an oxygen sensor. It keeps the sensor's number and a resource key, and
 * looks its description up in the log descriptions resource on each read. It shows three decimal
 * places and is passed to the base as not internal.
 */
using WelmeBex.OBD2.Parameters.Converters;
using WelmeBex.OBD2.Units;

namespace WelmeBex.OBD2.Parameters;

public partial class O2SAEPID : SAEPID
{
    internal O2SAEPID(string name, int number, int subResponse, bool isNumeric, PIDConverter converter, UpdatePriority priority, UnitCategory unitCategory, UnitedBounds bounds, int oxygenSensorNumber, string descriptionKey)
        : base(name, number, subResponse, isNumeric, converter, priority, unitCategory, bounds, false)
    {
        this.oxygenSensorNumber = oxygenSensorNumber;
        this.descriptionKey = descriptionKey;
    }

    private readonly int oxygenSensorNumber;
    private readonly string descriptionKey;
    /// <summary>
    /// Bank configuration set from within the assembly after construction.
    /// </summary>
    private OxygenSensorBankConfiguration configuration;

    public override string Description => AppResources.LogPIDDescriptions.GetString(descriptionKey);

    internal OxygenSensorBankConfiguration Configuration { get => this.configuration; set => this.configuration = value; }

    public override int NumberOfDecimalPlaces => 3;
}

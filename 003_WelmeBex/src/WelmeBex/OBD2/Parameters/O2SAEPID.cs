namespace WelmeBex.OBD2.Parameters;

public class O2SAEPID : SAEPID
{
    private readonly int oxygenSensorNumber;
    private readonly string descriptionKey;
    private OxygenSensorBankConfiguration configuration;

    /// <summary>
    /// Looked up from resources on each read, so it follows the current culture.
    /// </summary>
    public override string Description => AppResources.LogPIDDescriptions.GetString(descriptionKey);

    internal OxygenSensorBankConfiguration Configuration { get => this.configuration; set => this.configuration = value; }

    /// <summary>
    /// Oxygen sensor values show three decimals.
    /// </summary>
    public override int NumberOfDecimalPlaces => 3;
}

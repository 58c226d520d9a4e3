namespace WelmeBex.OBD2;

/// <summary>
/// Provides information about an emission readiness standard.
/// </summary>
public class ReadinessStandard
{
    /// <summary>
    /// Years is kept as a free form string, so nothing shown parses a range from it.
    /// </summary>
    private string _state;
    private string _county;
    private string _years;
    private bool _catRequired;
    private bool _evapRequired;
    private bool _secAirRequired;
    private bool _o2Required;
    private bool _o2HeaterRequired;
    private bool _egrRequired;
    /// <summary>
    /// This is a count of monitors that may be incomplete, and with 0 every required monitor must
    /// be complete.
    /// </summary>
    private int _allowedNotComplete;
    /// <summary>
    /// Of these values, only IsCustom can be set outside this class, and only internally.
    /// </summary>
    private bool _isCustom;

    internal ReadinessStandard(string name, string state, string county, string years, bool catRequired, bool evapRequired, bool secAirRequired,
        bool o2Required, bool o2HeaterRequired, bool egrRequired, int allowedNotComplete)
    {
        Name = name;
        _state = state;
        _county = county;
        _years = years;
        _catRequired = catRequired;
        _evapRequired = evapRequired;
        _secAirRequired = secAirRequired;
        _o2Required = o2Required;
        _o2HeaterRequired = o2HeaterRequired;
        _egrRequired = egrRequired;
        _allowedNotComplete = allowedNotComplete;
        IsNone = !(catRequired || evapRequired || secAirRequired || o2Required || o2HeaterRequired || egrRequired);
    }

    /// <summary>
    /// The name of the standard.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// The abbreviation for the state that the standard is used in.
    /// </summary>
    public string State
    {
        get => _state;
        private set => _state = value;
    }

    /// <summary>
    /// The county that a specific standard applies to.
    /// </summary>
    public string County
    {
        get => _county;
        private set => _county = value;
    }

    /// <summary>
    /// The years that the standard applies to.
    /// </summary>
    public string Years
    {
        get => _years;
        private set => _years = value;
    }

    /// <summary>
    /// Does the standard require the catalyst monitor to be complete.
    /// </summary>
    public bool CatRequired
    {
        get => _catRequired;
        private set => _catRequired = value;
    }

    /// <summary>
    /// Does the standard require the evaporative monitor to be complete.
    /// </summary>
    public bool EvapRequired
    {
        get => _evapRequired;
        private set => _evapRequired = value;
    }

    /// <summary>
    /// Does the standard require the secondary air system monitor to be complete.
    /// </summary>
    public bool SecAirRequired
    {
        get => _secAirRequired;
        private set => _secAirRequired = value;
    }

    /// <summary>
    /// Does the standard require the oxygen sensor monitor to be complete.
    /// </summary>
    public bool O2Required
    {
        get => _o2Required;
        private set => _o2Required = value;
    }

    /// <summary>
    /// Does the standard require the oxygen sensor heater monitor to be complete.
    /// </summary>
    public bool O2HeaterRequired
    {
        get => _o2HeaterRequired;
        private set => _o2HeaterRequired = value;
    }

    /// <summary>
    /// Does the standard require the EGR monitor to be complete.
    /// </summary>
    public bool EGRRequired
    {
        get => _egrRequired;
        private set => _egrRequired = value;
    }

    /// <summary>
    /// How many monitors are allowed to not complete.
    /// </summary>
    public int AllowedNotComplete
    {
        get => _allowedNotComplete;
        private set => _allowedNotComplete = value;
    }

    /// <summary>
    /// Whether the standard is custom.
    /// </summary>
    public bool IsCustom
    {
        get => _isCustom;
        internal set => _isCustom = value;
    }

    /// <summary>
    /// Whether the standard requires no emissions monitoring.
    /// </summary>
    public bool IsNone { get; }
}

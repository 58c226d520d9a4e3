/*
 * Options for reading and clearing trouble codes. The clear options choose generic OBD-II and
 * which enhanced modules to include, and the read options add what to read, with only current
 * codes on by default.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.TroubleCodes;

public class ClearCodeOptions
{
    public bool IncludeGenericOBD2 { get; set; }

    /// <summary>
    /// Has no initialiser, so it is null until a caller sets it, unlike CanRespondingEcuAddresses,
    /// which starts as an empty array.
    /// </summary>
    public HashSet<EcuId> EnhancedModulesToInclude {get; set;}

    /// <summary>
    /// The enhanced modules that answered on CAN.
    /// </summary>
    public EcuId[] CanRespondingEcuAddresses { get; set; } = [];

    /// <summary>
    /// Of the enhanced modules to include, only those that answered on CAN.
    /// </summary>
    public bool HighSpeedCanRespondersOnly { get; set; }
}

public class ReadCodeOptions : ClearCodeOptions
{
    private bool readCurrentCodes = true;
    private bool readHistoricalCodes = false;
    private bool readEnhancedCodes = false;
    private bool readAdditionalInformation = false;

    public bool ReadCurrentCodes
    {
        get => readCurrentCodes;
        set => readCurrentCodes = value;
    }

    public bool ReadHistoricalCodes
    {
        get => readHistoricalCodes;
        set => readHistoricalCodes = value;
    }

    public bool ReadEnhancedCodes
    {
        get => readEnhancedCodes;
        set => readEnhancedCodes = value;
    }

    public bool ReadAdditionalInformation
    {
        get => readAdditionalInformation;
        set => readAdditionalInformation = value;
    }
}

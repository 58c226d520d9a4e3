using System.Collections.Generic;

namespace WelmeBex.OBD2.TroubleCodes;

/// <summary>
/// One read of trouble codes, split by status, with a count and a has-codes flag for each status.
/// </summary>
public class TroubleCodeGroup
{
    private readonly TroubleCode[] codes;
    private readonly int pendingCodesCount;
    private readonly int confirmedCodesCount;
    private readonly int permanentCodesCount;
    private readonly int historicalCodesCount;
    private readonly int currentCodesCount;
    private readonly TroubleCodeAdditionalInformation additionalInformation;

    public TroubleCode[] Codes
    {
        get;
    }

    /// <summary>
    /// Answers whether Codes holds any entry without the caller checking the array length.
    /// </summary>
    public bool HasCodes
    {
        get;
    }

    public IEnumerable<TroubleCode> PendingCodes
    {
        get;
    }
    public IEnumerable<TroubleCode> ConfirmedCodes
    {
        get;
    }
    public IEnumerable<TroubleCode> PermanentCodes
    {
        get;
    }
    public IEnumerable<TroubleCode> HistoricalCodes
    {
        get;
    }
    public IEnumerable<TroubleCode> CurrentCodes
    {
        get;
    }

    /// <summary>
    /// The counts are stored as their own fields, so keep them in step with the matching code
    /// sequences when changing how codes are classified.
    /// </summary>
    public int PendingCodesCount
    {
        get;
    }
    public int ConfirmedCodesCount
    {
        get;
    }
    public int PermanentCodesCount
    {
        get;
    }
    public int HistoricalCodesCount
    {
        get;
    }
    public int CurrentCodesCount
    {
        get;
    }

    public bool HasPendingCodes
    {
        get;
    }
    public bool HasConfirmedCodes
    {
        get;
    }
    public bool HasPermanentCodes
    {
        get;
    }
    public bool HasHistoricalCodes
    {
        get;
    }
    public bool HasCurrentCodes
    {
        get;
    }

    /// <summary>
    /// Total across the whole group, as opposed to the count for one status.
    /// </summary>
    public int TotalCodes
    {
        get;
    }

    public TroubleCodeAdditionalInformation AdditionalInformation
    {
        get;
    }
}

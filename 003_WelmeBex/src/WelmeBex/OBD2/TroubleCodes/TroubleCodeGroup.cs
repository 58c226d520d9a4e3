/*
 * Holds a set of trouble codes with their extra readings and sorts them by status. The constructor
 * counts each status once and keeps the counts, so the Count and Has properties stay fixed, while
 * the code lists filter the array again on every enumeration. A code whose status is none of the
 * five counts only toward TotalCodes.
 */
using System.Collections.Generic;

namespace WelmeBex.OBD2.TroubleCodes;

public class TroubleCodeGroup
{
    private readonly TroubleCode[] codes;
    private readonly int pendingCodesCount;
    private readonly int confirmedCodesCount;
    private readonly int permanentCodesCount;
    private readonly int historicalCodesCount;
    private readonly int currentCodesCount;
    /// <summary>
    /// Null in the parameterless constructor, so callers must check it.
    /// </summary>
    private readonly TroubleCodeAdditionalInformation additionalInformation;

    /// <summary>
    /// A group with no codes, as after the codes were cleared.
    /// </summary>
    public TroubleCodeGroup() : this(Array.Empty<TroubleCode>(), null)
    {
    }

    /// <summary>
    /// The array is kept as given; a null array makes the counting below throw, and replacing an
    /// element later changes Codes and the lists but not the stored counts.
    /// </summary>
    internal TroubleCodeGroup(TroubleCode[] codes, TroubleCodeAdditionalInformation additionalInformation)
    {
        this.codes = codes;
        this.additionalInformation = additionalInformation;
        // These counts run only after codes is assigned above, since each filter reads it.
        pendingCodesCount = PendingCodes.Count();
        confirmedCodesCount = ConfirmedCodes.Count();
        permanentCodesCount = PermanentCodes.Count();
        historicalCodesCount = HistoricalCodes.Count();
        currentCodesCount = CurrentCodes.Count();
    }

    public TroubleCode[] Codes
    {
        get => codes;
    }

    public bool HasCodes
    {
        get => codes.Length > 0;
    }

    public IEnumerable<TroubleCode> PendingCodes
    {
        get => codes.Where(code => code.Status == TroubleCodeStatus.Pending);
    }
    public IEnumerable<TroubleCode> ConfirmedCodes
    {
        // Confirmed means status Stored.
        get => codes.Where(code => code.Status == TroubleCodeStatus.Stored);
    }
    public IEnumerable<TroubleCode> PermanentCodes
    {
        get => codes.Where(code => code.Status == TroubleCodeStatus.Permanent);
    }
    public IEnumerable<TroubleCode> HistoricalCodes
    {
        get => codes.Where(code => code.Status == TroubleCodeStatus.Historical);
    }
    public IEnumerable<TroubleCode> CurrentCodes
    {
        get => codes.Where(code => code.Status == TroubleCodeStatus.Current);
    }

    public int PendingCodesCount
    {
        get => pendingCodesCount;
    }
    public int ConfirmedCodesCount
    {
        get => confirmedCodesCount;
    }
    public int PermanentCodesCount
    {
        get => permanentCodesCount;
    }
    public int HistoricalCodesCount
    {
        get => historicalCodesCount;
    }
    public int CurrentCodesCount
    {
        get => currentCodesCount;
    }

    public bool HasPendingCodes
    {
        get => pendingCodesCount > 0;
    }
    public bool HasConfirmedCodes
    {
        get => confirmedCodesCount > 0;
    }
    public bool HasPermanentCodes
    {
        get => permanentCodesCount > 0;
    }
    public bool HasHistoricalCodes
    {
        get => historicalCodesCount > 0;
    }
    public bool HasCurrentCodes
    {
        get => currentCodesCount > 0;
    }

    /// <summary>
    /// Counts every code, so it can exceed the sum of the five status counts.
    /// </summary>
    public int TotalCodes
    {
        get => codes.Length;
    }

    public TroubleCodeAdditionalInformation AdditionalInformation
    {
        get => additionalInformation;
    }
}

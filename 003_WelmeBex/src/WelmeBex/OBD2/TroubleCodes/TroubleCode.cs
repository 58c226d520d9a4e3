

namespace WelmeBex.OBD2.TroubleCodes;

public partial class TroubleCode
{
    private readonly byte[] rawCode;
    private readonly TroubleCodeType traceCodeType;
    private readonly string code;
    private readonly string failureType;
    private string description;
    private string additionalInformation;
    private readonly TroubleCodeStatus status;
    private readonly EcuId ecuId;
    private readonly string udsStatusString;
    private readonly byte udsStatus;
    private bool isObd2Code;

    /// <summary>
    /// Placeholder code built from two zero bytes, so FailureCodeByte is null for it.
    /// </summary>
    public static readonly TroubleCode None = new TroubleCode(TroubleCodeStatus.Current, TroubleCodeType.PowerTrain, new byte[] { 0x00, 0x00 });

    /// <summary>
    /// A code from its two raw bytes (three with a failure type byte), named per SAE J2012: the top
    /// two bits give P, C, B or U, then four hex digits, so 0x03 0x01 gives "P0301".
    /// </summary>
    internal TroubleCode(TroubleCodeStatus status, TroubleCodeType type, byte[] rawCode, EcuId ecuId = null, byte udsStatus = 0)
    {
        this.status = status;
        this.traceCodeType = type;
        this.rawCode = rawCode;
        this.ecuId = ecuId;
        this.udsStatus = udsStatus;
        code = $"{"PCBU"[rawCode[0] >> 6]}{(rawCode[0] >> 4) & 0x03}{rawCode[0] & 0x0F:X1}{rawCode[1]:X2}";
        failureType = rawCode.Length > 2 ? rawCode[2].ToString("X2") : string.Empty;
    }

    /// <summary>
    /// The code's type told by its letter.
    /// </summary>
    internal static TroubleCodeType GetCodeType(byte firstByte) => (firstByte >> 6) switch
    {
        0 => TroubleCodeType.PowerTrain,
        1 => TroubleCodeType.Chassis,
        2 => TroubleCodeType.Body,
        _ => TroubleCodeType.Network
    };

    internal void Describe(string description) => Description = description;

    public TroubleCodeType CodeType => traceCodeType;

    public string Code => code;

    public string BaseCode
    {
        get
        {
            // A five-character code carries a trailing failure character; BaseCode drops it, so
            // for example "P0301" gives "P030". Any other length is returned unchanged.
            if (code.Length == 5)
            {
                return code.Substring(0, 4);
            }
            else
            {
                return code;
            }
        }
    }

    public string FailureCode => failureType;

    internal byte? FailureCodeByte
    {
        get
        {
            // Only a three-byte raw code carries a failure type byte, at index 2; the two-byte
            // form yields null.
            if (rawCode.Length == 3)
            {
                return rawCode[2];
            }
            else
            {
                return null;
            }
        }
    }

    internal byte[] RawCode => rawCode;

    public string Description
    {
        get => description;
        private set => description = value;
    }

    public string HelpText
    {
        get => additionalInformation;
        private set => additionalInformation = value;
    }

    public TroubleCodeStatus Status
    {
        get => status;
    }

    public EcuId EcuId
    {
        get => ecuId;
    }

    public string ECU
    {
        // Throws if ecuId is null, since ToString is called on it directly.
        get => ecuId.ToString();
    }


    public byte UDSStatusByte
    {
        get => udsStatus;
    }

    /// <summary>
    /// Casts the raw status byte, so bits with no named flag are kept as they are.
    /// </summary>
    public UDSTroubleCodeStatus UDSStatus => (UDSTroubleCodeStatus)UDSStatusByte;

    /// <summary>
    /// Order matters: entry i describes bit i of the status byte, from bit 0 up to bit 7. A new
    /// array is built on every read.
    /// </summary>
    public string[] UDSStatusDescriptions => new string[]
    {
        UDSTroubleCodeConstants.TestFailedDescription,
        UDSTroubleCodeConstants.TestFailedThisOperationCycleDescription,
        UDSTroubleCodeConstants.PendingDiagnosticTroubleCodeDescription,
        UDSTroubleCodeConstants.ConfirmedDiagnosticTroubleCodeDescription,
        UDSTroubleCodeConstants.TestNotCompletedSinceLastClearDescription,
        UDSTroubleCodeConstants.TestFailedSinceLastClearDescription,
        UDSTroubleCodeConstants.TestNotCompletedThisOperationCycleDescription,
        UDSTroubleCodeConstants.WarningIndicatorRequestedDescription
    };

    /// <summary>
    /// Joins the descriptions of every set bit with ", " in bit order. For example 0x09 sets bits 0
    /// and 3, giving the test failed text followed by the confirmed text. A status of zero gives an
    /// empty string.
    /// </summary>
    public string UDSStatusDescription
    {
        get
        {
            string s = string.Empty;
            int i = 0;
            foreach (string sr in UDSStatusDescriptions)
            {
                if ((UDSStatusByte & (1 << i)) != 0)
                {
                    if (s.Length > 0)
                    {
                        s += ", ";
                    }
                    s += sr;
                }
                i++;
            }
            return s;
        }
    }

    internal bool IsOBD2Code
    {
        get => isObd2Code;
        set => isObd2Code = value;
    }
}

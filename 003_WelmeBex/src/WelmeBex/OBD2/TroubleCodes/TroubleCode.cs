using WelmeBex.DtcDatabase;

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
    public static readonly TroubleCode None = new TroubleCode(TroubleCodeStatus.Current, TroubleCodeType.OBD2, new byte[] { 0x00, 0x00 });

    /// <summary>
    /// Decodes a code from its raw bytes per SAE J2012: the top two bits of the first byte give the
    /// letter (P, C, B, U), the next two bits the first digit, the rest of the two bytes the other
    /// three hex digits; a third byte is the failure type. For example 0x03 0x01 gives "P0301" and
    /// 0xC1 0x00 gives "U0100". The code type OBD2 marks a generic OBD-II code; the description
    /// comes from the provider, when one is given, in the matching format.
    /// </summary>
    internal TroubleCode(TroubleCodeStatus status, TroubleCodeType codeType, byte[] rawCode, EcuId ecuId = null, IDtcDescriptionProvider descriptionProvider = null, byte udsStatus = 0)
    {
        this.status = status;
        this.rawCode = rawCode;
        this.ecuId = ecuId;
        this.udsStatus = udsStatus;
        isObd2Code = codeType == TroubleCodeType.OBD2;
        traceCodeType = (rawCode[0] >> 6) switch
        {
            0 => TroubleCodeType.PowerTrain,
            1 => TroubleCodeType.Chassis,
            2 => TroubleCodeType.Body,
            _ => TroubleCodeType.Network
        };
        code = $"{"PCBU"[rawCode[0] >> 6]}{(rawCode[0] >> 4) & 3}{rawCode[0] & 0x0F:X}{rawCode[1]:X2}";
        if (rawCode.Length == 3)
        {
            failureType = $"{rawCode[2]:X2}";
        }

        description = descriptionProvider?.GetDtcDescription(code, isObd2Code ? DtcFormat.Format00 : DtcFormat.Format04, FailureCodeByte ?? 0);
    }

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

    /// <summary>
    /// Overrides the description and help text to the provided values
    /// </summary>
    internal void OverrideDescription(string description, string helpText)
    {
        Description = description;
        HelpText = helpText;
    }

    internal bool IsOBD2Code
    {
        get => isObd2Code;
        set => isObd2Code = value;
    }
}

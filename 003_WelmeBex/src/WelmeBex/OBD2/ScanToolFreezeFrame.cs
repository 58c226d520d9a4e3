using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Communications.Adapters;
using WelmeBex.OBD2.Communications.Channels;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Parameters.Decoders;
using WelmeBex.OBD2.Parameters.Responses;
using WelmeBex.OBD2.Responses;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.OBD2;

public partial class ScanToolFreezeFrame : ScanToolBase
{
    private partial class FreezeFrameSameTroubleCodeEqualityComparer : IEqualityComparer<WelmeBex.OBD2.TroubleCodes.TroubleCode>
    {
    }
}

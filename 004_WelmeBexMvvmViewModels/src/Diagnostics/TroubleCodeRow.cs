using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.TroubleCodes;

namespace WelmeBex.Mvvm.ViewModels.Diagnostics;

public class TroubleCodeRow : NameDetailsImageRow
{
    private readonly TroubleCode? code;

    /// <summary>
    /// Init-only; the code is set when the row is built.
    /// </summary>
    public TroubleCode? Code
    {
        get => code;
        init => code = value;
    }
}

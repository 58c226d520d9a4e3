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

public static class TroubleCodeRows
{
    extension(TroubleCodeGroup codes)
    {
        /// <summary>
        /// A row for each code: the code, its description, and the code itself.
        /// </summary>
        public IEnumerable<TroubleCodeRow> AsTroubleRows => codes.Codes.Select(code => new TroubleCodeRow { Name = code.Code, Details = code.Description, Code = code });
    }

    /// <summary>
    /// The rows as the lists show them: a group for each status, named after it; a row without a
    /// code under the title given.
    /// </summary>
    public static List<NameDetailsImageGroup> ByStatus(IEnumerable<TroubleCodeRow> rows, string title) =>
        [.. rows.GroupBy(row => row.Code?.Status.ToString() ?? title).Select(status => new NameDetailsImageGroup(status.Key, status))];
}

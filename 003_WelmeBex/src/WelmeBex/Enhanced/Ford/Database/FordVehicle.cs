/*
 * A Ford vehicle with a resolved MDX build id and an MDX usage flag. UsesMdxDatabase maps the
 * flag: true gives Yes, false gives No and null gives Unknown.
 */
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.Enhanced.Ford.Database;

internal class FordVehicle : BaseVehicle
{
    internal FordVehicle(int year, string make, string model, string type) : base(year, make, model, type)
    {
    }

    int? resolvedMdxBuildId;
    bool? resolvedUsesMdxDatabase;

    internal int? ResolvedMdxBuildId { get; set; }
    internal bool? ResolvedUsesMdxDatabase { get; set; }
    internal UsesMdxDatabase UsesMdxDatabase =>
        ResolvedUsesMdxDatabase == true ? UsesMdxDatabase.Yes :
        ResolvedUsesMdxDatabase == false ? UsesMdxDatabase.No :
        UsesMdxDatabase.Unknown;
}

/*
 * Links a database Module to a group number that, through this interface, only SetGroupNumber can
 * change.
 */
using WelmeBex.Enhanced.Ford.Tables;

namespace WelmeBex.Enhanced.Ford.Utilities.Mazda
{
    internal interface IMazdaModuleGroupNumber
    {
        Module DatabaseModule { get; }

        int GroupNumber { get; }

        void SetGroupNumber(int groupNumber);
    }
}

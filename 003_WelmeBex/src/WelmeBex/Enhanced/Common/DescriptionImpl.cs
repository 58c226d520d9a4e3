/*
 * Holds a description string and exposes it as IDescription.Description.
 */
using WelmeBex.Enhanced.Common.Database;

namespace WelmeBex.Enhanced.Common
{
    public class DescriptionImpl : IDescription
    {
        readonly string description;

        public string Description => description;
    }
}

/*
 * Abstract storage base that only forwards its connection string to Data.ConnectionBase.
 */
using SQLite;
namespace Entities
{
    internal abstract class StorageBase : Data.ConnectionBase
    {
        protected StorageBase(string connectionString) : base(connectionString)
        {
        }
    }
}

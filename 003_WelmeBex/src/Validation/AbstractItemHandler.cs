/*
 * A base for table handlers whose subclasses supply a Label and build a Domain.ColumnMapping from
 * each Database.ItemBase. It keeps the storage that is also given to the base. Its nested
 * exception formats a measure unit into a resource message.
 */
using System;

namespace Validation
{
    internal abstract class AbstractItemHandler : Domain.TableMapping
    {
        private readonly Entities.StorageBase storage;

        protected abstract string Label
        {
            get;
        }

        protected abstract Domain.ColumnMapping CreateItem(Database.ItemBase parameterSet);

        protected AbstractItemHandler(int[] ids, string name, Entities.StorageBase storageBase, Domain.ais source, Tokens.AdapterOptions options)
            : base(ids, name, storageBase, source, options)
        {
            storage = storageBase;
        }

        protected class ItemCreationException : Exception
        {
            internal ItemCreationException(Database.MeasureUnit unit)
                : base(string.Format((string)App.Core.ResourceLookup.ahcn(), (object)unit))
            {
            }
        }
    }
}

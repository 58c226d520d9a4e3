/*
 * Names a list of categories so they can be shown under one heading. Items returns the list itself
 * as IGroupableItem values, which is possible because LoggableItemCategory implements that
 * interface.
 */
using WelmeBex.Mvvm.Core.Primitives;
using System.Runtime.CompilerServices;

namespace WelmeBex.AppCore.PIDs
{
    public class LoggableItemCategoryGroup : List<LoggableItemCategory>, IGroupedItems
    {
        private readonly string groupName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoggableItemCategoryGroup(string groupName) : base()
        {
            this.groupName = groupName;
        }

        public string GroupName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this.groupName;
        }

        public IEnumerable<IGroupableItem> Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => this;
        }
    }
}

using System.Xml;
using WelmeBex.Core.Logging;
using WelmeBex.OBD2.Units;

namespace WelmeBex.Dashboards
{
    /// <summary>
    /// Fills the box of an item, which a dashboard page makes for the type its file names.
    /// </summary>
    internal static class DashboardItemLoading
    {
        /// <summary>
        /// The item of the box's type that the file's subtree describes, in the page's unit system;
        /// null, and logged, for one whose PID is not known.
        /// </summary>
        internal static DashboardItem FromXml(this DashboardItem box, XmlReader reader, UnitSystem unitSystem, CultureInfo cultureInfo,
            IMessageLogService messageLogService, SingleDashboardPage parent)
        {
            DashboardItem item = DashboardItem.FromXml(reader, box.DashboardItemType, parent, cultureInfo);
            if (item is null)
            {
                messageLogService.WriteMessage($"{box.DashboardItemType} of {parent.FileName} not loaded: its PID is not known");
                return null;
            }

            item.ViewSettings.SettingsUnitsSystem = unitSystem;
            return item;
        }
    }
}

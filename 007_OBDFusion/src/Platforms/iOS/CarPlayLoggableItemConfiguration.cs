/*
 * Backs one CarPlay information screen with loggable PID items. Each added item gets a CarPlay
 * information item with the item's title and an empty detail, and is kept with its display value
 * in valuesList. SetPidResponse later writes a response's decoded values into those entries by
 * position. The list order must therefore match the order of the decoded response items.
 */
#nullable enable
using WelmeBex.AppCore.CarScreen;
using System;

using WelmeBex.Utilities;
using WelmeBex.Utilities.FuelMpgSettings;
using WelmeBex.OBD2.Enums;
using WelmeBex.OBD2.Parameters;
using WelmeBex.OBD2.Services;

using CarPlay;
using WelmeBex.OBD2.Parameters.Responses;
using static Microsoft.Maui.ApplicationModel.Permissions;
using OBDFusion.ViewModels;
using WelmeBex.AppCore.Services;
using System.Reflection;

namespace OBDFusion.Platforms.iOS;

internal partial class CarPlayLoggableItemConfiguration : CarScreenLoggableItemConfiguration
{
    /// <summary>
    /// Pairs a loggable item with its CarPlay information item, the latest value text and a refresh
    /// flag.
    /// </summary>
    private class CPInformationItemWithLoggableItem
    {
        internal PIDLoggableItem LoggableItem { get; init; }
        internal CPInformationItem InformationItem { set; get; }
        internal string Value { set; get; }
        internal bool RequiresRefresh { set; get; }
    }

    internal void SetPidResponse(GenericPIDResponse pidResponse)
    {
        // DecodedResponseItems is read by reflection, so any response type with an array property
        // of that name works. If the property is missing, GetProperty returns null and the
        // null-forgiving access throws.
        var items = (Array)pidResponse.GetType().GetProperty("DecodedResponseItems")!.GetValue(pidResponse);
        
        var counter = 0;
        foreach (var item in items)
        {
            // Each item's Value is also read by reflection and turned into text. A missing
            // property or a null Value throws.
            var stringValue = item.GetType().GetProperty("Value")!.GetValue(item)!.ToString()!;

            // Decoded items beyond the list are skipped. With 3 decoded items and 2 entries,
            // entries 0 and 1 take items 0 and 1, and item 2 is dropped.
            if (valuesList.Count > counter)
            {
                valuesList[counter].Value = stringValue;
            }

            counter++;
        }
    }

    private void AddNewInformationItem(PIDLoggableItem pidLoggableItem)
    {
        CPInformationItemWithLoggableItem containerInformationItem = new CPInformationItemWithLoggableItem { LoggableItem = pidLoggableItem };
        // The detail text starts empty; SetPidResponse stores values in Value, not in this item.
        CPInformationItem informationItem = new CPInformationItem(pidLoggableItem.Title, "");
        containerInformationItem.InformationItem = informationItem;
        // New entries start flagged for refresh.
        containerInformationItem.RequiresRefresh = true;

        valuesList.Add(containerInformationItem);
    }

    internal CPInformationTemplate InformationTemplate { set => informationTemplate = value; }
}

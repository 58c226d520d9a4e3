/*
 * Loads the coding history once at construction, groups it by module, and wraps each entry as a
 * row tagged with its module name.
 */
using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Logging;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// The active vehicle's coding changes, a group per module. CloseRequested lets a host close it
/// asynchronously.
/// </summary>
public class CustomizeHistoryViewModel : ItemsViewModel<CustomizeHistoryItemsGroupedByModule>, ICloseableAsync
{
	public CustomizeHistoryViewModel(IVehicleManagementService vehicleManagementService, IErrorService errorService)
	{
		try
		{
			// GroupBy keeps modules in first-seen order, and entries within each group keep their
			// load order.
			foreach (var module in vehicleManagementService.Load<VehicleEnhancedCodingHistoryItem>().GroupBy(h => h.Module))
			{
				var group = new CustomizeHistoryItemsGroupedByModule();
				group.AddRange(module.Select(h => new CustomizeHistoryItem(h) { GroupName = module.Key }));
				SetItems(group);
			}
		}
		catch (Exception ex)
		{
			// A failure while loading or grouping is logged, not thrown, so construction still
			// completes.
			errorService.LogError(ex, nameof(CustomizeHistoryViewModel));
		}
	}

	public event AsyncEventHandler CloseRequested;

	/// <summary>
	/// With no subscribers this returns a completed task.
	/// </summary>
	public Task CloseAsync() => CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;
}

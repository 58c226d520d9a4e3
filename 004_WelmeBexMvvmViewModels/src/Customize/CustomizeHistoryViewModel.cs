using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mvvm.ViewModels.Customize;

/// <summary>
/// Per-module history customization list. The constructor's services are not stored, and
/// CloseRequested lets a host close it asynchronously.
/// </summary>
public class CustomizeHistoryViewModel : ItemsViewModel<CustomizeHistoryItemsGroupedByModule>, ICloseableAsync
{
	public CustomizeHistoryViewModel(IVehicleManagementService vehicleManagementService, IErrorService errorService)
	{

	}

	public event AsyncEventHandler CloseRequested;

	public Task CloseAsync() => CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;
}

using WelmeBex.AppCore.Extensions;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Core.Extensions;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Mvvm.ViewModels.Meters;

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
}

/*
 * A view model for coding history items grouped by module. Its constructor passes the vehicle
 * management and error services to the ItemsViewModel base unchanged, and it declares the
 * asynchronous close event that ICloseableAsync requires.
 */
using WelmeBex.AppCore.Classes;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Logging;

namespace WelmeBex.Mvvm.ViewModels.Customize;

public class CustomizeHistoryViewModel : ItemsViewModel<CustomizeHistoryItemsGroupedByModule>, ICloseableAsync
{
    #region Constructor - Public

    public CustomizeHistoryViewModel(
        IVehicleManagementService vehicleManagementService, IErrorService errorService
    ) : base(
        vehicleManagementService, errorService
    )
    {
    }

    #endregion

    #region Events - Public

    public event AsyncEventHandler? CloseRequested;

    #endregion
}

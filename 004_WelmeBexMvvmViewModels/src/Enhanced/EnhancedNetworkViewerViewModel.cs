using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Resources;
using WelmeBex.Utilities;
using WelmeBex.Utilities.VehicleManagement;

// Hosts a list of modules found on a vehicle, providing details
// about each module.

namespace WelmeBex.Mvvm.ViewModels.Enhanced;

public partial class EnhancedNetworkViewerViewModel
{
  private readonly ScanTool scantool;
  private readonly INavigationService navigationService;
  private readonly IVehicleManagementService vehicleManagementService;
  private readonly IErrorService errorService;
  private Vehicle? vehicle;
  private EnhancedDiagnostic? diagnostic;

  public EnhancedNetworkViewerViewModel(
    ScanTool scantool,
    INavigationService navigationService,
    IVehicleManagementService vehicleManagementService,
    IErrorService errorService)
  {
    this.scantool = scantool;
    this.navigationService = navigationService;
    this.vehicleManagementService = vehicleManagementService;
    this.errorService = errorService;
  }

  /// <summary>
  /// Opens the module held by the row; a row built without a module passes
  /// EnhancedModule.NotAvailable on rather than null.
  /// </summary>
  [RelayCommand]
  private async Task RowSelected(EnhancedModuleRow moduleRow)
  {
    await navigationService.OpenModuleAsync(moduleRow.EnhancedModule);
  }
}


/// <summary>
/// One row per module. GroupName has an internal setter so grouping can be assigned after creation,
/// while Name, Details and scan state are fixed once the row is initialized.
/// </summary>
public class EnhancedModuleRow : IGroupableItem
{
  private string groupName = string.Empty;
  public string GroupName { get => groupName; internal set => groupName = value; }
  public string Name { get; init; } = string.Empty;
  public string Details { get; init; } = string.Empty;
  public bool WasScanned { get; init; }
  internal EnhancedModule EnhancedModule { get; init; } = EnhancedModule.NotAvailable;
}

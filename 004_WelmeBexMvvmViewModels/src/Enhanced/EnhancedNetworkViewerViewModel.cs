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

  public string Title => vehicle?.ToString() ?? string.Empty;

  /// <summary>
  /// A row for each module of each of the diagnostic's networks, grouped by network.
  /// </summary>
  public List<EnhancedModuleRow> Items { get; private set; } = [];

  public void Initialize(Vehicle vehicle, EnhancedDiagnostic diagnostic)
  {
    this.vehicle = vehicle;
    this.diagnostic = diagnostic;
    Items = diagnostic.Networks.SelectMany(network => network.Modules.Select(module => new EnhancedModuleRow
    {
      GroupName = network.Name,
      Name = module.Name,
      Details = module.Description,
      EnhancedModule = module
    })).ToList();
  }

  /// <summary>
  /// Opens the features of the diagnostic that holds the row's module; a row built without a
  /// module still opens them, no row (the list's selection cleared) opens nothing.
  /// </summary>
  [RelayCommand]
  private async Task RowSelected(EnhancedModuleRow moduleRow)
  {
    if (moduleRow is null) return;
    await navigationService.VehicleEditor.OpenEnhancedFeatureViewerAsync(diagnostic!);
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

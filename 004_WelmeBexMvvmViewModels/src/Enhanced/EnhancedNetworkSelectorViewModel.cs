/*
 * Wraps each network of a diagnostic in a selectable option and reports the user's choice through
 * a close request. The Select command stores the chosen option and raises CloseRequested;
 * CloseAsync raises the same event after marking the selection canceled when nothing was chosen.
 * Result is read afterwards and combines the chosen network, the cancel flag and the scan flag.
 */
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.Mvvm.ViewModels.Enhanced;

public partial class EnhancedNetworkSelectorViewModel : ICloseableAsync
{
  #region Members

  private readonly IErrorService? errorService;
  private bool shouldPerformNetworkScan;
  private readonly string vehicleName;
  private readonly List<EnhancedNetworkOption> networks;
  private readonly bool supportsNetworkScan;
  private bool isCanceled;
  private EnhancedNetworkOption? selectedItem;
  private AsyncEventHandler? closeRequested;

  #endregion // Members

  #region Constructors

  public EnhancedNetworkSelectorViewModel(
    Vehicle vehicle,
    EnhancedDiagnostic diagnostic,
    IErrorService? errorService)
  {
    ArgumentNullException.ThrowIfNull(vehicle);
    ArgumentNullException.ThrowIfNull(diagnostic);

    this.errorService = errorService;
    vehicleName = vehicle.ToString();
    // Options are built once here, in the diagnostic's network order.
    networks = diagnostic.Networks.Select(static network => new EnhancedNetworkOption(network)).ToList();
  }

  #endregion // Constructors

  #region Properties

  public string VehicleName => vehicleName;

  public List<EnhancedNetworkOption> Networks => networks;

  public bool IsItemSelected => selectedItem is not null;

  public bool SupportsNetworkScan => supportsNetworkScan;

  /// <summary>
  /// A new result is built on each read, so it reflects the state at the time it is read, normally
  /// after closing.
  /// </summary>
  public EnhancedNetworkSelectionResult Result => new()
  {
    SelectedNetwork = selectedItem?.EnhancedNetwork,
    UserCanceled = isCanceled,
    ShouldPerformNetworkScan = shouldPerformNetworkScan
  };

  internal bool IsCanceled
  {
    get => isCanceled;
    private set => isCanceled = value;
  }

  private EnhancedNetworkOption? SelectedItem
  {
    set => selectedItem = value;
  }

  #endregion // Properties

  #region Commands

  /// <summary>
  /// Handles the command that is executed when a network is selected from the list.
  /// </summary>
  [RelayCommand]
  private void Select(EnhancedNetworkOption option)
  {
    // The option is stored before the close request so handlers that read Result see it.
    SelectedItem = option;
    HandleNetworkSelected(option);
  }

  /// <summary>
  /// Handles the event raised when a network is selected.
  /// </summary>
  /// <remarks>This method triggers the close request with the selected network.</remarks>
  /// <param name="option">The network that was selected. Cannot be null.</param>
  private void HandleNetworkSelected(SingleOptionItem option)
  {
    closeRequested?.Invoke(this, EventArgs.Empty);
  }

  #endregion // Commands

  /// <summary>
  /// Closing without a selection cancels it.
  /// </summary>
  public Task CloseAsync()
  {
    // A prior Select leaves this false; closing with no selection sets it true.
    IsCanceled = selectedItem is null;
    // With no subscribers a completed task is returned; with several, the delegate call yields
    // only the last handler's task.
    return closeRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;
  }

  #region Event Handlers

  public event AsyncEventHandler? CloseRequested
  {
    add => this.closeRequested += value;
    remove => this.closeRequested -= value;
  }

  #endregion // Event Handlers
}

using System.Collections.ObjectModel;
using WelmeBex.Enhanced.Common.Tables;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Enhanced;
using WelmeBex.OBD2.Enhanced.Toyota;
using WelmeBex.Utilities.VehicleManagement;

namespace WelmeBex.AppCore.Services;

/// <summary>
/// The coding changes of the loaded enhanced diagnostic's coding network: settings are staged,
/// then written together to their modules; each one written is kept in the vehicle's coding history.
/// Only the licensed diagnostic the manager loaded is reached.
/// </summary>
public class EnhancedCodingMacro(VehicleManagementBase vehicles, ScanTool? scanTool, IEnhancedDiagnosticService? enhancedDiagnosticService)
{
    private readonly List<IEnhancedCodingSetting> stagedSettings = [];
    private Timer? keepalive;

    /// <summary>
    /// The loaded diagnostic's first network whose modules hold codings.
    /// </summary>
    public EnhancedNetwork? ConnectedNetwork => enhancedDiagnosticService?.Manager.Diagnostic?.Networks.FirstOrDefault(n => n.SupportsCoding);

    public bool IsModuleSupported => ConnectedNetwork != null;

    public ReadOnlyCollection<EnhancedCoding> EnhancedCodings =>
        ConnectedNetwork is { } network ? network.Diagnostic.Codings.Where(c => network.Modules.Contains(c.Module)).ToList().AsReadOnly() : new([]);

    public bool CanChangeEnhancedSettings => IsModuleSupported && scanTool?.IsConnected == true;

    public bool AreEnhancedSettingsWritten { get; private set; }

    private EnhancedCoding CodingOf(IEnhancedCodingSetting setting) => EnhancedCodings.First(c => c.Settings.Contains(setting));

    /// <summary>
    /// Reads each coding's active setting from its module.
    /// </summary>
    public void ReadEnhancedCodings()
    {
        var network = ConnectedNetwork!;
        network.Open(scanTool);
        foreach (ToyotaEnhancedCoding coding in EnhancedCodings)
        {
            ((ToyotaEnhancedDiagnosticProvider)network.Provider).ReadCodingSetting(scanTool, network.Channel, coding);
        }
    }

    /// <summary>
    /// Stages the setting in place of any staged setting of the same coding.
    /// </summary>
    public void StageSetting(IEnhancedCodingSetting setting)
    {
        var coding = CodingOf(setting);
        stagedSettings.RemoveAll(staged => coding.Settings.Contains(staged));
        stagedSettings.Add(setting);
    }

    public void ClearSetting(IEnhancedCodingSetting setting) => stagedSettings.Remove(setting);

    /// <summary>
    /// Writes the staged settings to their modules; each one the module takes goes into the active
    /// vehicle's coding history.
    /// </summary>
    public List<SetCodingResult> WriteStagedSettings()
    {
        var network = ConnectedNetwork!;
        network.Open(scanTool);
        var results = stagedSettings.Select(setting => ((ToyotaEnhancedDiagnosticProvider)network.Provider).WriteCodingSetting(scanTool, network.Channel, (ToyotaEnhancedCoding)CodingOf(setting), setting)).ToList();
        stagedSettings.Clear();
        vehicles.Insert(results.Where(r => r.Succeeded).Select(r => new VehicleEnhancedCodingHistoryItem
        {
            Id = Guid.NewGuid().ToString("N"),
            Module = r.Coding.Module.Name,
            Address = r.Coding.Module.Address.Id,
            Name = r.Coding.Name,
            PreviousSetting = r.PreviousSetting?.Name,
            NewSetting = r.NewSetting.Name,
            Time = DateTime.Now.ToString("g")
        }).ToList());
        AreEnhancedSettingsWritten |= results.Any(r => r.Succeeded);
        return results;
    }

    /// <summary>
    /// Whether the active vehicle's coding history holds changes of the module at that address.
    /// </summary>
    public Task<bool> ForModuleShowCodingHistoryIfAvailableAsync(EnhancedNetworkType networkType, ushort address) =>
        Task.Run(() => ConnectedNetwork?.NetworkType == networkType && vehicles.Load<VehicleEnhancedCodingHistoryItem>().Any(h => h.Address == address));

    /// <summary>
    /// Keeps the coding modules in their diagnostic session with a tester present every two seconds.
    /// </summary>
    public void EnableContinuousProcessing(bool enable)
    {
        keepalive?.Dispose();
        keepalive = null;
        if (enable && ConnectedNetwork is { RequiresNonDefaultDiagnosticSession: true } network)
        {
            keepalive = new Timer(_ => network.Modules.ForEach(m => network.Provider.Request(scanTool, network.Channel, m, 0x3E, 0x00)), null, 2000, 2000);
        }
    }

    /// <summary>
    /// Stops the keep-alive and drops the settings not written.
    /// </summary>
    public void DisableAndDisposeImplicitEngine()
    {
        EnableContinuousProcessing(false);
        stagedSettings.Clear();
    }
}

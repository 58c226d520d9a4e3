/*
 * Builds a selector over the demo adapter's PIDs with engine RPM preselected and true as the first
 * argument, then checks that choosing coolant temperature replaces RPM as the only selection.
 */
using WelmeBex.AppCore.PIDs;
using WelmeBex.OBD2;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Parameters;
using Xunit;

namespace WelmeBex.Tests;

/// <summary>
/// The loggable-item selector of the PIDs that the emulated adapter's vehicle supports.
/// </summary>
public class LoggableItemSelectionTests
{
    [Fact]
    public async Task ASingleSelectionKeepsOnlyThePidChosenLast()
    {
        var scanTool = new ScanTool();
        await scanTool.Connection.ConnectAsync(InterfaceCommunicationType.DemoMode, null);
        // The predicate marks engine RPM as chosen at creation, so the later coolant choice has a
        // selection to replace.
        var selector = LoggableItemSelectorProvider.Create(true, scanTool.PIDs, scanTool.UnitSystemProvider.UnitSystem, item => item.PID == PID.SAE.EngineRPM);
        var category = selector.BindableCategories.OfType<LoggableItemCategory>().First();
        var coolant = category.DisplayItems.Single(option => option.Item.PID == PID.SAE.EngineCoolantTemp);

        category.SelectedOption = coolant;

        // Both the selector's item list and the category's count must show coolant alone.
        Assert.Same(coolant.Item, Assert.Single(selector.SelectedItems));
        Assert.Equal(1, category.NumberOfSelectedItems);
    }
}

namespace OBDFusion.Pages.Setup;

using Microsoft.Extensions.DependencyInjection;
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.ViewModels.Setup;
using WelmeBex.OBD2.Communications;
using WelmeBex.Utilities.Settings;

#pragma warning disable XLS0006

/// <summary>
/// Setup assistant adapter selection page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // To prevent reflection
public partial class SetupAssistantAdapterSelectionPage : NextSequencerContentPage
{
    private readonly IServiceProvider services;
    private readonly bool fullSetup;
    private readonly SetupAssistantResult setupAssistantResult;

    /// <summary>
    /// The first step: a Bluetooth adapter is paired next, then the connection is tested, and the
    /// full setup goes on to the units and the dashboard.
    /// </summary>
    public SetupAssistantAdapterSelectionPage(SetupAssistantAdapterSelectionViewModel viewModel, IServiceProvider services, bool fullSetup, SetupAssistantResult setupAssistantResult)
    {
        this.services = services;
        this.fullSetup = fullSetup;
        this.setupAssistantResult = setupAssistantResult;
        InitializeComponent();
        BindingContext = viewModel;
    }

    protected override Page? CreateNextPage() => services.GetRequiredService<Preferences>().InterfaceCommunicationType == InterfaceCommunicationType.Bluetooth
        ? new SetupAssistantBluetoothPairingPage(services.GetRequiredService<SetupAssistantBluetoothPairingViewModel>(), services, fullSetup, setupAssistantResult)
        : SetupAssistantConnectionPage.Create(services, fullSetup, setupAssistantResult);
}

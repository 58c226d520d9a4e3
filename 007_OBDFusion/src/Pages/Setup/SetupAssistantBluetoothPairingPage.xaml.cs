/*
 * Setup assistant step shown after adapter selection when Bluetooth is the chosen communication
 * type. It binds the given view model, and CreateNextPage builds the connection test page from the
 * same service provider, full-setup flag and result object this page was handed.
 */
namespace OBDFusion.Pages.Setup;

using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Mvvm.ViewModels.Setup;

#pragma warning disable XLS0006

/// <summary>
/// Setup assistant page for bluetooth pairing page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // To prevent reflection
public partial class SetupAssistantBluetoothPairingPage : NextSequencerContentPage
{
    private readonly IServiceProvider services;
    private readonly bool fullSetup;
    private readonly SetupAssistantResult setupAssistantResult;

    public SetupAssistantBluetoothPairingPage(SetupAssistantBluetoothPairingViewModel viewModel, IServiceProvider services, bool fullSetup, SetupAssistantResult setupAssistantResult)
    {
        this.services = services;
        this.fullSetup = fullSetup;
        this.setupAssistantResult = setupAssistantResult;
        InitializeComponent();
        BindingContext = viewModel;
    }

    /// <summary>
    /// The flag and result object are passed on unchanged, so the connection step gets exactly the
    /// values this page received.
    /// </summary>
    protected override Page? CreateNextPage() => SetupAssistantConnectionPage.Create(services, fullSetup, setupAssistantResult);
}

/*
 * Units step of the setup assistant. It keeps the service provider so that, when the sequencer
 * asks for the next page, it can resolve the dashboard view model and build that step.
 */
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.Core.Primitives;
using SingleOptionItem = WelmeBex.Mvvm.Core.Primitives.SingleOptionItem;

namespace OBDFusion.Pages.Setup;

public partial class SetupAssistantUnitsPage : NextSequencerContentPage
{
    private readonly IServiceProvider services;

    public SetupAssistantUnitsPage(WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantUnitsViewModel viewModel, IServiceProvider services)
    {
        this.services = services;
        InitializeComponent();
        BindingContext = viewModel;
    }

    /// <summary>
    /// GetRequiredService throws if no dashboard view model is registered.
    /// </summary>
    protected override Page? CreateNextPage() =>
        new SetupAssistantDashboardPage(Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions.GetRequiredService<WelmeBex.Mvvm.ViewModels.Setup.SetupAssistantDashboardViewModel>(services));
}

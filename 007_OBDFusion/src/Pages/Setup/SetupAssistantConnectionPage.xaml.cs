using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Microsoft.Extensions.DependencyInjection;
using WelmeBex.AppCore.Primitives;
using OBDFusion.Pages.Common;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Setup;
using WelmeBex.OBD2.Communications;

namespace OBDFusion.Pages.Setup;

public partial class SetupAssistantConnectionPage : NextSequencerContentPage
{
    private readonly IServiceProvider services;
    private readonly bool fullSetup;

    public SetupAssistantConnectionPage(SetupAssistantConnectionViewModel viewModel, IServiceProvider services, bool fullSetup)
    {
        this.services = services;
        this.fullSetup = fullSetup;
        InitializeComponent();
        BindingContext = viewModel;
    }

    /// <summary>
    /// The connection step; its outcome goes into the assistant's result.
    /// </summary>
    internal static SetupAssistantConnectionPage Create(IServiceProvider services, bool fullSetup, SetupAssistantResult setupAssistantResult) =>
        new(ActivatorUtilities.CreateInstance<SetupAssistantConnectionViewModel>(services, setupAssistantResult), services, fullSetup);

    /// <summary>
    /// The full setup goes on to the units and the dashboard; otherwise the assistant ends here.
    /// </summary>
    protected override Page? CreateNextPage() => fullSetup
        ? new SetupAssistantUnitsPage(services.GetRequiredService<SetupAssistantUnitsViewModel>(), services)
        : null;

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Subscribes on appearing and unsubscribes on disappearing, so repeated visits never stack
        // duplicate handlers.
        PropertyChanged += ConnectionViewModel_PropertyChanged;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Must stay paired with the subscription above, or the handler runs again for each return
        // to the page.
        PropertyChanged -= ConnectionViewModel_PropertyChanged;
    }

    /// <summary>
    /// Tapping an instruction that can act runs its step (of the guided Wi-Fi setup, or a fix).
    /// </summary>
    private async void OnInstructionSelected(object? sender, SelectionChangedEventArgs e)
    {
        try
        {
            if (e.CurrentSelection.FirstOrDefault() is not ConnectionInstruction { CanPerformAction: true, OnActionAsync: { } action })
                return;
            ((CollectionView)sender!).SelectedItem = null;
            await action();
        }
        catch (Exception ex)
        {
            await services.GetRequiredService<IErrorService>().ShowError(ex);
        }
    }

    /// <summary>
    /// Reacts to property changes on this page while it is visible.
    /// </summary>
    private void ConnectionViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    }
}

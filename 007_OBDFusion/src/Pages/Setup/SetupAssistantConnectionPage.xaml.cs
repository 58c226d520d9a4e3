using System.ComponentModel;
using CommunityToolkit.Mvvm.ComponentModel;
using OBDFusion.Pages.Common;
using OBDFusion.Resources;
using WelmeBex.AppCore.Services;
using WelmeBex.Mvvm.ViewModels.Setup;
using WelmeBex.OBD2.Communications;
using WelmeBex.OBD2.Interpretation.DataLogging;
using WelmeBex.OBD2.Interpretation.DiagnosticAlgorithms.ScoreCards;
using WelmeBex.OBD2.Interpretation.Interpretors;
using WelmeBex.OBD2.Interpretation.Readers.Manager;
using WelmeBex.OBD2.Interpretation.Readers.Manager.PidPacketReaders;
using WelmeBex.OBD2.Interpretation.Readers.Mode06;
using WelmeBex.Utilities.Version;

namespace OBDFusion.Pages.Setup;

public class SetupAssistantConnectionPage : NextSequencerContentPage
{
    protected override void OnAppearing()
    {
        // Subscribes on appearing and unsubscribes on disappearing, so repeated visits never stack
        // duplicate handlers.
        PropertyChanged += ConnectionViewModel_PropertyChanged;
    }

    protected override void OnDisappearing()
    {
        // Must stay paired with the subscription above, or the handler runs again for each return
        // to the page.
        PropertyChanged -= ConnectionViewModel_PropertyChanged;
    }

    /// <summary>
    /// Reacts to property changes on this page while it is visible.
    /// </summary>
    private void ConnectionViewModel_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
    }
}

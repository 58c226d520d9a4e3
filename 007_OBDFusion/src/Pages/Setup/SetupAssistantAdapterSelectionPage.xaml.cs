namespace OBDFusion.Pages.Setup;

using OBDFusion.Pages.Common;

#pragma warning disable XLS0006

/// <summary>
/// Setup assistant adapter selection page.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)] // To prevent reflection
public partial class SetupAssistantAdapterSelectionPage : NextSequencerContentPage
{
}

using System.ComponentModel;

namespace WelmeBex.Presentation.Printing;

/// <summary>
/// What a page's presentation menu offers for the content it shows.
/// </summary>
public enum PresentationOption
{
    /// <summary>
    /// The content printed: as a PDF to the platform's share sheet, which offers the printers.
    /// </summary>
    [Description("Print")]
    PrintToPaper,

    /// <summary>
    /// The content printed to take along for help.
    /// </summary>
    [Description("Print for Help")]
    PrintToPaperForHelp,
}

public delegate Task PresentationLogicEventHandler(object? sender, PresentationLogicEventArgs args);

/// <summary>
/// The option chosen on a presentation menu.
/// </summary>
public class PresentationLogicEventArgs(PresentationOption selectedOption) : EventArgs
{
    public PresentationOption SelectedOption { get; } = selectedOption;
}

/// <summary>
/// What a presentation menu does besides presenting the option chosen.
/// </summary>
public class PresentationParams
{
    /// <summary>
    /// Runs once the option chosen has been presented.
    /// </summary>
    public event PresentationLogicEventHandler? AfterPresentationLogic;

    /// <summary>
    /// Runs the handlers of AfterPresentationLogic one after the other.
    /// </summary>
    public async Task OnAfterPresentationLogic(PresentationOption selectedOption)
    {
        foreach (PresentationLogicEventHandler handler in AfterPresentationLogic?.GetInvocationList() ?? [])
            await handler(this, new PresentationLogicEventArgs(selectedOption));
    }
}

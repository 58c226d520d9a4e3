using WelmeBex.Mvvm.ViewModels;

namespace OBDFusion.Pages.Common;

/// <summary>
/// A page of a sequence of steps, bound to its step's view model: the view model's Next opens the
/// page that follows (the last step ends the sequence), its Cancel ends the sequence, which is
/// shown modally.
/// </summary>
public class NextSequencerContentPage : ContentPage
{
    private NextSequencerViewModel? viewModel;

    private object? lastBindingContext;

    /// <summary>
    /// The page of the step that follows; null when this is the last step.
    /// </summary>
    protected virtual Page? CreateNextPage() => null;

    /// <summary>
    /// What choosing a row of the step does: the step's Next.
    /// </summary>
    protected System.Windows.Input.ICommand? SelectionCommand => viewModel?.NextCommand;

    /// <summary>
    /// A step that clears its binding context as it disappears gets it back as it appears again
    /// (after the next step, or back from the background).
    /// </summary>
    protected override void OnAppearing()
    {
        BindingContext ??= lastBindingContext;
        base.OnAppearing();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        lastBindingContext = BindingContext ?? lastBindingContext;
        if (viewModel != null)
        {
            viewModel.GotoNextPage -= ViewModel_GotoNextPage;
            viewModel.CancelOccurred -= ViewModel_CancelOccurred;
        }
        viewModel = BindingContext as NextSequencerViewModel;
        if (viewModel != null)
        {
            viewModel.GotoNextPage += ViewModel_GotoNextPage;
            viewModel.CancelOccurred += ViewModel_CancelOccurred;
        }
    }

    private Task ViewModel_GotoNextPage(object sender, EventArgs e) => MainThread.InvokeOnMainThreadAsync(() =>
        CreateNextPage() is { } nextPage ? Navigation.PushAsync(nextPage) : Navigation.PopModalAsync());

    private Task ViewModel_CancelOccurred(object sender, EventArgs e) => MainThread.InvokeOnMainThreadAsync(Navigation.PopModalAsync);
}

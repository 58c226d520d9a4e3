using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public class TestResultsViewModel : ItemsViewModel<DiagnosticTestResultRowGroup>, ITestResultsViewModel, IEmptyProgressView
{
    public TestResultsViewModel(string title, IEnumerable<DiagnosticTestResultRowGroup> groupedRows)
        : base(groupedRows)
        => Title = title;

    public string Title { get; }

    /// <summary>
    /// The results are read before this view model is made, so no read is in progress.
    /// </summary>
    public bool IsInProgress => false;

    public string? ProgressText => null;
}

/*
 * Adds a list of grouped diagnostic test result rows to IEmptyProgressView.
 */
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;

namespace WelmeBex.Mvvm.ViewModels.Monitors;

public interface ITestResultsViewModel : IEmptyProgressView
{
	List<DiagnosticTestResultRowGroup> Items { get; }
}

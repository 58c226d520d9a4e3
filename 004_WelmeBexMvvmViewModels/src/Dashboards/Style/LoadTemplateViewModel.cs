using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.Input;
using WelmeBex.AppCore.Interfaces;
using WelmeBex.AppCore.Primitives;
using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Utilities.Services;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>Represents the ViewModel for the LoadTemplateDialog.</summary>
public partial class LoadTemplateViewModel : ObservableViewModel, ICloseableAsync
{
    private readonly IDirectoryService directoryService;

    private readonly IErrorService errorService;

    private bool userCanceled;

    private readonly Mvvm.Core.ObservableRangeCollection<DashboardGaugeStyleRowGroup> templates = [];

    private AsyncEventHandler? closeRequested;

    /// <summary>Initializes a new instance of the LoadTemplateViewModel class.</summary>
    /// <param name="templates">The list of templates to load.</param>
    /// <param name="directoryService">Reference to IDirectoryService object.</param>
    /// <param name="errorService">Reference to IErrorService object.</param>
    /// <exception cref="ArgumentNullException">Thrown if any parameter is null.</exception>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LoadTemplateViewModel(
        List<DashboardGaugeStyleRowGroup> templates,
        IDirectoryService directoryService,
        IErrorService errorService)
    {
        // Each argument is checked before any field is assigned, so a null argument leaves no
        // half-initialized instance behind.
        ArgumentNullException.ThrowIfNull(templates);
        ArgumentNullException.ThrowIfNull(directoryService);
        ArgumentNullException.ThrowIfNull(errorService);

        this.directoryService = directoryService;
        this.errorService = errorService;

        // The templates are copied into the view model's own collection, so later changes to the
        // caller's list are not reflected here.
        Templates.AddRange(templates);
    }

    /// <summary>Gets the templates collection.</summary>
    public Mvvm.Core.ObservableRangeCollection<DashboardGaugeStyleRowGroup> Templates
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => templates;
    }

    /// <summary>Gets the selected template.</summary>
    public DashboardGaugeStyleRow? SelectedTemplate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => Templates.SelectMany(g => g).FirstOrDefault(r => r.IsSelected);
    }

    /// <summary>Selects a template (DashboardGaugeStyleRow) as part of being the LoadTemplate command.</summary>
    /// <param name="row">The row to use (template name etc.).</param>
    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void TemplateSelected(DashboardGaugeStyleRow row)
    {
        ArgumentNullException.ThrowIfNull(row);

        SelectRow(row);
    }

    /// <summary>Selects the specified row.</summary>
    /// <param name="row">The row to select.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SelectRow(DashboardGaugeStyleRow row)
    {
        // The new row is marked before the others are cleared, so at no point is every row
        // unselected when the row belongs to a group.
        ArgumentNullException.ThrowIfNull(row);

        row.IsSelected = true;

        foreach (var t in Templates)
        {
            foreach (var r in t)
            {
                // Reference comparison: a different row with the same template name is still
                // deselected.
                if (r != row)
                {
                    r.IsSelected = false;
                }
            }
        }
    }

    public Task CloseAsync() => closeRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask;

    /// <summary>Occurs when a close is requested.</summary>
    public event AsyncEventHandler? CloseRequested
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        add => closeRequested += value;

        [MethodImpl(MethodImplOptions.NoInlining)]
        remove => closeRequested -= value;
    }

    /// <summary>Deletes a template (DashboardGaugeStyleRow) as part of being the LoadTemplate command.</summary>
    /// <param name="row">The row to use (template name etc.).</param>
    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task DeleteTemplateAsync(DashboardGaugeStyleRow row)
    {
        ArgumentNullException.ThrowIfNull(row);

        try
        {
            // The file is deleted before the in-memory list is updated; if deletion throws, the
            // row stays visible.
            await Task.Run(() => GaugeStyleTemplateHelper.DeleteTemplate(row.DashboardItemType, directoryService, row.Name));

            // The group is located by template name but the row is removed by instance; an empty
            // group is dropped so no empty heading remains.
            if (Templates.Where(r => r.Any(r => r.Name == row.Name)).FirstOrDefault() is
                { } foundGroup &&
                foundGroup.Remove(row) &&
                foundGroup.Count == 0)
            {
                Templates.Remove(foundGroup);
            }
        }
        catch (OperationCanceledException)
        {
            // A cancellation is only recorded; no error is reported to the user.
            userCanceled = true;
        }
        catch (Exception ex)
        {
            await errorService.ShowError(ex);
        }
    }

    /// <summary>Defines the click event for the OK command.</summary>
    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task OKAsync()
    {
        if (closeRequested is { } handler)
        {
            // Closing waits for every async handler to finish; with no subscribers nothing
            // happens.
            await handler(this, EventArgs.Empty);
        }
    }

    /// <summary>Defines the click event for the Cancel command.</summary>
    [RelayCommand]
    [MethodImpl(MethodImplOptions.NoInlining)]
    private async Task CancelAsync()
    {
        // The flag is set before the handlers run, so they can already observe the cancellation.
        userCanceled = true;

        if (closeRequested is { } handler)
        {
            await handler(this, EventArgs.Empty);
        }
    }
}

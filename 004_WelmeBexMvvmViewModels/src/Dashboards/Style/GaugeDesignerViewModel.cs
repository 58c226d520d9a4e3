using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;

using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.ComponentModel;

using WelmeBex.AppCore.Services;
using WelmeBex.Core;
using WelmeBex.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Primitives;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.AppCore.Interfaces;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// This <see cref="GaugeDesignerViewModel"/> supports the design of a new 
/// style of gauge.
/// </summary>
public abstract partial
    class GaugeDesignerViewModel : ILifecycleResponder
{
    private readonly DashboardItem dashboardItem;
    protected readonly IDirectoryService directoryService;
    private readonly INavigationService navigationService;
    protected readonly IDialogService dialogService;
    protected readonly IErrorService errorService;

    private string? activeTemplateName;
    private bool userCanceled;

    private readonly GaugeConfiguration gaugeConfiguration;
    private readonly bool canSetValue;
    private readonly double gaugeValueMinimum;
    private readonly double gaugeValueMaximum;
    private IGaugeView gauge;

    protected GaugeDesignerViewModel(
        DashboardItem dashboardItem,
        IDirectoryService directoryService,
        INavigationService navigationService,
        IDialogService dialogService,
        IErrorService errorService)
    {
        this.dashboardItem = dashboardItem;
        this.directoryService = directoryService;
        this.navigationService = navigationService;
        this.dialogService = dialogService;
        this.errorService = errorService;
    }

    /// <summary>
    /// Subclasses decide how the preview value is stored and shown.
    /// </summary>
    public abstract double GaugeValue
    { get; set; }

    protected GaugeConfiguration GaugeConfiguration => gaugeConfiguration;

    public bool CanSetValue
    {
        get => canSetValue;
        protected init => canSetValue = value;
    }

    public double GaugeValueMinimum
    {
        init => gaugeValueMinimum = value;
    }

    public double GaugeValueMaximum
    {
        init => gaugeValueMaximum = value;
    }

    public IGaugeView Gauge
    {
        get => gauge;
        private set
        {
            // Assigning the same instance again does nothing.
            if (gauge == value)
                return;

            gauge = value;
        }
    }

    protected void SetGauge(
        IGaugeView gaugeView)
    {
        Gauge = gaugeView;
    }

    /// <summary>
    /// Only the template name is recorded here. Restyling the gauge is left to OnNewStyleApplied.
    /// </summary>
    private void ApplyTemplate(
        DashboardGaugeStyleRow styleOption)
    {
        var templateName = styleOption.StyleName;

        activeTemplateName = templateName;
    }

    private void OnClosing()
    {
        TearDown();
    }

    /// <summary>
    /// The ref parameter lets a subclass pass its own backing field. Removing a handler that was
    /// never added has no effect in C#, so this can run even when no subscription was made.
    /// </summary>
    protected void TearDown<TViewModel>(
        ref TViewModel backingField,
        EventHandler? onStyleChangedHandler = null)
        where TViewModel : StyleViewModel
    {
        if (onStyleChangedHandler != null)
        {
            backingField.StyleChanged
                -= onStyleChangedHandler;
        }

        // The designer's own forwarding handler is always detached, whether or not a subclass
        // handler is given.
        backingField.StyleChanged
            -= StyleChanged;
    }

    private void StyleChanged(
        object? sender,
        EventArgs e)
    {
        // Style changes raised by a style view model are passed on as a newly applied style.
        OnNewStyleApplied();
    }

    
    public event EventHandler? NewStyleApplied;

    public event AsyncEventHandler? CloseRequested;

    [ExcludeFromCodeCoverage]
    [RelayCommand]
    private async Task OK()
    {
        try
        {
            // activeTemplateName stays null until a template has been picked from the menu, so the
            // subclass must accept a null name here.
            await SaveActiveStyleAsTemplateAsync(
                activeTemplateName);

            // Awaiting a null task would throw, so when no handler is attached to CloseRequested
            // this falls back to a completed task and the command finishes normally.
            await (CloseRequested?.Invoke() ?? Task.CompletedTask);
        }
        catch (OperationCanceledException)
        {
            // 
            // No action.
            // 
        }
    }

    [ExcludeFromCodeCoverage]
    [RelayCommand]
    private async Task Cancel()
    {
        try
        {
            // The flag is set before the close request runs, so anything reacting to the close
            // already sees the cancellation.
            userCanceled = true;

            await (CloseRequested?.Invoke() ?? Task.CompletedTask);
        }
        catch (OperationCanceledException)
        {
            // 
            // No action.
            // 
        }
    }

    [ExcludeFromCodeCoverage]
    [RelayCommand]
    private async Task ShowMenu()
    {
        try
        {
            var builtInTemplates = await
                GetBuiltInTemplatesAsync();

            var composite = builtInTemplates;

            var userTemplates = await GetUserTemplatesAsync();

            // Built-in templates come first and user templates follow, which fixes their order in
            // the menu. An empty user list leaves only the built-ins.
            composite = [..composite, .. userTemplates];

            // Each template is wrapped in a row so the selector can show it and hand the chosen
            // one back.
            var styleOptions = composite
                .Select(_ =>
                    new DashboardGaugeStyleRow(gaugeConfiguration: _))
                .ToList();

            var styleSelector = new
                DashboardStyleSelector();

            var styleSelectorVM = new
                DashboardStyleSelectorViewModel(
                    model:
                        styleSelector,
                    templateFilterProvider:
                        null!,
                    styleOptions,
                    navigationService);


            // The correlator builds a payload only when the popped page is the style selector. Any
            // other page gives null, which the check below treats as a rejection.
            var results = await
                navigationService.PushAsync(
                    BrowserPages.Operation,
                    styleSelectorVM,
                    afterPopCorrelator:
                        (page, dialogResult) =>
                        page == PageKeys.DashboardStyleSelector
                            ?   new(
                                    styleSelectorVM.SelectedRow,
                                    styleSelectorVM.DialogResult)
                            : null);

            // 
            // Reject this operation when the user
            // did not press the button...
            // 

            if (results?.Payload.Item2 != true)
            {
                return;
            }


            // 
            // Pull the user choice to style the
            // gauge...
            // 

            var styleOption = results.Payload.Item1;

            // The user may confirm without a row selected. In that case nothing is applied and no
            // notification is raised.
            if (styleOption == null)
            {
                return;
            }

            // The template name is recorded before subscribers are notified, so a later OK saves
            // under the name just chosen.
            ApplyTemplate(styleOption);

            OnNewStyleApplied();
        }
        catch (OperationCanceledException)
        {
            // 
            // No action.
            // 
        }
    }

    /// <summary>
    ///     A method that subclasses of the <see cref="GaugeDesignerViewModel"/>
    ///     are required to override.
    /// </summary>
    protected abstract Task<IList<GaugeTemplate>>
        GetBuiltInTemplatesAsync();

    protected abstract Task<IList<GaugeTemplate>> 
        GetUserTemplatesAsync();

    protected abstract IGaugeView CreateGaugeView(
        GaugeStyle style);

    protected abstract Task SaveActiveStyleAsTemplateAsync(
        string? templateName);

    protected abstract void OnNewStyleApplied();

    /// <summary>
    ///     A method that subclasses of the <see cref="GaugeDesignerViewModel"/>
    ///     are required to override.
    /// </summary>
    protected
        abstract void TearDown();
}

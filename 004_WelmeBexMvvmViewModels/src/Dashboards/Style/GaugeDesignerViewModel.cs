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
using WelmeBex.Mvvm.Core.Primitives;
using WelmeBex.Mvvm.Core.ViewModels;
using WelmeBex.Resources.Dashboards;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// This <see cref="GaugeDesignerViewModel"/> supports the design of a new 
/// style of gauge.
/// </summary>
public abstract partial
    class GaugeDesignerViewModel : ObservableViewModel, ILifecycleResponder
{
    private readonly DashboardItem dashboardItem;
    protected readonly IDirectoryService directoryService;
    private readonly INavigationService navigationService;
    protected readonly IDialogService dialogService;
    protected readonly IErrorService errorService;

    private string? activeTemplateName;
    private bool userCanceled;
    private GaugeDesignerViewModel? designCallback;
    private WelmeBex.Dashboards.Enums.DataValidation isValid;
    private string feedbackMessage = string.Empty;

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
        gaugeConfiguration = dashboardItem.ViewSettings;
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
        get => gaugeValueMinimum;
        init => gaugeValueMinimum = value;
    }

    public double GaugeValueMaximum
    {
        get => gaugeValueMaximum;
        init => gaugeValueMaximum = value;
    }

    protected IDialogService DialogService => dialogService;

    /// <summary>
    /// Whether the design was checked, and how it came out.
    /// </summary>
    public WelmeBex.Dashboards.Enums.DataValidation IsValid
    {
        get => isValid;
        protected set => SetProperty(ref isValid, value);
    }

    /// <summary>
    /// What the designer tells the user about the design.
    /// </summary>
    public string FeedbackMessage
    {
        get => feedbackMessage;
        protected set => SetProperty(ref feedbackMessage, value);
    }

    /// <summary>
    /// The designer that the templates selected are applied to.
    /// </summary>
    protected void SetDesignCallback(GaugeDesignerViewModel designer) => designCallback = designer;

    /// <summary>
    /// A template selected is applied to the design callback's gauge, unless none was picked from the
    /// menu yet (the gauge opened keeps its own style) or it is the one applied already, and the
    /// designer's editors take its style.
    /// </summary>
    protected void NewTemplateSelected(DashboardTemplate template)
    {
        var designer = designCallback ?? this;
        // The last template may be another kind's, whose style this gauge can't take.
        if (designer.activeTemplateName is null || designer.activeTemplateName == template.Template.Name || template.Name != DashboardTemplate.NameOf(designer.dashboardItem.DashboardItemType, template.Template))
            return;

        designer.ApplyTemplate(template.Template);
        designer.OnNewStyleApplied();
    }

    protected DashboardItem DashboardItem => dashboardItem;

    /// <summary>
    /// The built-in templates of the designed kind of gauge.
    /// </summary>
    protected Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync(DashboardItemType dashboardItemType) =>
        Task.FromResult<IList<GaugeTemplate>>(SelectNewDisplayStyleViewModel.BuiltInStyles(dashboardItemType));

    /// <summary>
    /// The designed configuration, with the style given; its own style is left as it is (setting it
    /// again would reset an arc gauge's range).
    /// </summary>
    protected TConfiguration StyledConfiguration<TConfiguration>(GaugeStyle style) where TConfiguration : GaugeConfiguration
    {
        if (style != gaugeConfiguration.Style)
            gaugeConfiguration.SetStyle(style);
        return (TConfiguration)gaugeConfiguration;
    }

    /// <summary>
    /// A style taken from a template is saved back under the template's name.
    /// </summary>
    protected static Task SaveTemplate(string? templateName, Action<string> save)
    {
        if (templateName is not null)
        {
            save(templateName);
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Redraws the preview when an editor changed the style.
    /// </summary>
    protected void StyleEdited(object? sender, EventArgs e) => gauge?.InvalidateLayout();

    public Task OnPageAppearingAsync() => Task.CompletedTask;

    public Task OnPageDisappearingAsync() => Task.CompletedTask;

    public Task OnPageLoadedAsync() => Task.CompletedTask;

    public Task OnPageUnloadedAsync()
    {
        OnClosing();
        return Task.CompletedTask;
    }

    /// <summary>
    /// The user templates saved for this kind of gauge, one a file in its template folder.
    /// </summary>
    protected IList<GaugeTemplate> LoadUserTemplates<TStyle>() where TStyle : GaugeStyle, new()
    {
        var directory = directoryService.GetDashboardTemplateDirectoryForDashboardItemType(dashboardItem.DashboardItemType);
        return !Directory.Exists(directory) ? [] : Directory.GetFiles(directory, "*" + FilesInfo.GaugeTemplateFileExtension)
            .Select(file =>
            {
                var style = new TStyle();
                style.Load(file);
                return new GaugeTemplate { Name = Path.GetFileNameWithoutExtension(file), Style = style };
            }).ToList();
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
            OnPropertyChanged();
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
        GaugeTemplate styleOption)
    {
        var templateName = styleOption.Name;

        activeTemplateName = templateName;
        gaugeConfiguration.SetStyle(styleOption.Style);
        // The template is the one the next designer opens with.
        Microsoft.Maui.Storage.Preferences.Default.Set(WelmeBex.Utilities.Settings.Preferences.AppKey.LastTemplateSelected.ToString(),
            DashboardTemplate.NameOf(dashboardItem.DashboardItemType, styleOption));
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

    protected void StyleChanged(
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
            dashboardItem.ChangesMade(true);

            // Awaiting a null task would throw, so when no handler is attached to CloseRequested
            // this falls back to a completed task and the command finishes normally.
            await (CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask);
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

            await (CloseRequested?.Invoke(this, EventArgs.Empty) ?? Task.CompletedTask);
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

            // Each template is offered by its name, and the chosen one is handed back.
            var selected = await dialogService.DisplaySingleOptionSelector(
                "Templates",
                composite.Select(template => new SingleOptionItem(template.Name, template)).ToList());

            // The user may close the selector without a choice. In that case nothing is applied
            // and no notification is raised.
            if (selected?.Option is not GaugeTemplate styleOption)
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

/*
 * Drives the compass gauge designer. It builds a compass preview view from the configured style
 * and wraps the style's frame, axis, needle and rose in editor view models, routing each editor's
 * StyleChanged event to StyleEdited. The constructor creates and registers the view, then calls
 * OnNewStyleApplied. That method runs again for each newly applied style and first tears down the
 * previous editors. A template is then chosen on the main thread: directly when the product type
 * is Freebie, otherwise only after the user continues past a premium subscription dialog.
 * GaugeValue keeps the last value so that a rebuilt view shows it again.
 */
using WelmeBex.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Designer;
using WelmeBex.Dashboards.Enums;
using WelmeBex.InAppPurchasing;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

public sealed class CompassGaugeDesignerViewModel : GaugeDesignerViewModel
{
    #region Fields
    readonly IDashboardPreferences preferences;
    CompassGaugeView compassGauge;

    /// <summary>
    /// Last value set through GaugeValue; OnNewStyleApplied pushes it into each newly bound view,
    /// so applying a style does not reset the preview's reading.
    /// </summary>
    double gaugeValue;

    public CompassGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        // Stored before CreateGaugeView runs, because the view is built with these preferences.
        this.preferences = preferences;
        compassGauge = (CompassGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        // The view must be registered before OnNewStyleApplied, which reads it back through Gauge.
        SetGauge(compassGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.CompassGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeCompassStyle>());

    /// <summary>
    /// Wraps the style in a compass configuration and builds the preview with the platform context,
    /// preferences and error service.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style) => new CompassGaugeView(PlatformContext.Instance, StyledConfiguration<CompassGaugeConfiguration>(style), preferences, errorService);

    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName) =>
        SaveTemplate(templateName, name => GaugeStyleTemplateHelper.SaveCompassTemplate(directoryService, name, (GaugeCompassStyle)GaugeConfiguration.Style));

    /// <summary>
    /// Editors for the parts of the active style; all four are replaced together on each
    /// OnNewStyleApplied call and stay null until its first run.
    /// </summary>
    GaugeValueFrameViewModel frame;
    GaugeAxisViewModel axis;
    RadialGaugeNeedleViewModel needle;
    CompassGaugeRoseViewModel rose;
    #endregion

    #region Properties
    public override double GaugeValue
    {
        get => gaugeValue;
        set
        {
            gaugeValue = value;
            compassGauge.SetValue(value);
        }
    }

    CompassGaugeConfiguration CompassGaugeConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => GaugeConfiguration as CompassGaugeConfiguration;
    }

    public GaugeValueFrameViewModel Frame
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => frame;
    }

    public GaugeAxisViewModel Axis
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => axis;
    }

    public RadialGaugeNeedleViewModel Needle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => needle;
    }

    public CompassGaugeRoseViewModel Rose
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => rose;
    }
    #endregion

    #region Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnNewStyleApplied()
    {
        // Frame is null only before the first call, so editors left from an earlier style are
        // detached and torn down before being replaced.
        if (frame is not null)
        {
            TearDown();
        }

        // Re-read from Gauge, which may now hold a view built for the newly applied style.
        compassGauge = Gauge as CompassGaugeView;
        var style = (GaugeCompassStyle)CompassGaugeConfiguration.Style;
        frame = new GaugeValueFrameViewModel(style.Frame, style.Frame, DialogService);
        axis = new GaugeAxisViewModel(style.Axis, DialogService);
        needle = new RadialGaugeNeedleViewModel(style.Needle, DialogService);
        rose = new CompassGaugeRoseViewModel(style.Rose, DialogService);
        foreach (StyleViewModel editor in new StyleViewModel[] { frame, axis, needle, rose })
        {
            editor.StyleChanged += StyleEdited;
        }

        // An empty property name tells listeners that every property changed, so bindings to
        // Frame, Axis, Needle and Rose pick up the new editors.
        OnPropertyChanged(string.Empty);
        compassGauge.SetValue(gaugeValue);

        // Read once, before dispatching, and captured by both branches below.
        var templateName = Preferences.Get<string>(Preferences.AppKey.LastTemplateSelected.ToString());

        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Free gauges pick a template straight away; any other product type shows a
            // subscription dialog and picks one only from its Continue action. The default pick is
            // the first gauge template that generates a compass configuration with this product
            // type. A null template group leaves template null, and then nothing is selected.
            if (CompassGaugeConfiguration.ProductType == ProductType.Freebie)
            {
                SetDesignCallback(this);
                var templates = Resources.Dashboards.DashboardTemplate.TemplateGroupFor(Resources.Dashboards.TemplateGroup.Gauge);
                var template = templates?.FirstOrDefault(a =>
                    a.GeneratesType == ConfigurationType.CompassGaugeConfiguration &&
                    a.ProductType == CompassGaugeConfiguration.ProductType);

                // A stored name replaces the default when it matches a compass gauge template; an
                // unmatched name keeps the default.
                if (templateName?.Length > 0)
                    template = templates?.FirstOrDefault(a => a.Name == templateName &&
                        a.GeneratesType == ConfigurationType.CompassGaugeConfiguration) ?? template;

                if (template is not null)
                    MainThread.BeginInvokeOnMainThread(() => NewTemplateSelected(template));
            }
            else
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Runs when the user chooses Continue: it closes the dialog, then repeats the
                    // free branch's template choice.
                    var action = new DialogAction(() =>
                    {
                        DialogService?.DismissDialog();
                        SetDesignCallback(this);
                        var templates = Resources.Dashboards.DashboardTemplate.TemplateGroupFor(Resources.Dashboards.TemplateGroup.Gauge);
                        var template = templates?.FirstOrDefault(a =>
                            a.GeneratesType == ConfigurationType.CompassGaugeConfiguration &&
                            a.ProductType == CompassGaugeConfiguration.ProductType);

                        if (templateName?.Length > 0)
                            template = templates?.FirstOrDefault(a => a.Name == templateName &&
                                a.GeneratesType == ConfigurationType.CompassGaugeConfiguration) ?? template;

                        if (template is not null)
                            MainThread.BeginInvokeOnMainThread(() => NewTemplateSelected(template));
                    })
                    {
                        Title = Resources.General.Strings.ContinueText,
                        Style = DialogActionStyle.Continue,
                        Enabled = true
                    };

                    var premiumContent = new SubscriptionRequestDialogContent(Resources.Dashboards.Strings.CompassGaugePremium,
                        IAPGroup.PremiumGauges,
                        CompassGaugeConfiguration.ProductType)
                    { Action = action };

                    DialogService?.PresentDialog(new WelmeBexDialogViewModel(premiumContent));
                });
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void TearDown()
    {
        // Unsubscribes the same four editors that OnNewStyleApplied subscribed, so a replaced
        // editor no longer reaches StyleEdited.
        foreach (StyleViewModel editor in new StyleViewModel[] { frame, axis, needle, rose })
        {
            editor.StyleChanged -= StyleEdited;
        }

        Frame?.TearDown();
        Axis?.TearDown();
        Needle?.TearDown();

        Rose?.TearDown();

        // Resets the validation state and message so the next style starts without earlier
        // feedback.
        IsValid = DataValidation.ValidNotChecked;
        FeedbackMessage = string.Empty;
    }
    #endregion
}

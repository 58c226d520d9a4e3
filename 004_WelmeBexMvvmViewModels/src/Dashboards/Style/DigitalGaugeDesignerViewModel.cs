/*
 * Drives the digital gauge designer. It builds a digital preview view bound to the item's loggable
 * item and wraps the style's frame and warning settings in editor view models, routing their
 * StyleChanged events to StyleEdited. The constructor creates and registers the view, then calls
 * OnNewStyleApplied. That method runs again for each newly applied style and tears down the
 * previous editors first. A template is then chosen on the main thread: directly for Freebie
 * products, otherwise from the Continue action of a premium subscription dialog. GaugeValue keeps
 * the last value so that a rebuilt view shows it again.
 */
using WelmeBex.Dashboards;
using WelmeBex.Utilities.Settings.Dashboards;
using WelmeBex.Utilities.Services;
using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Designer;
using WelmeBex.Dashboards.Enums;
using WelmeBex.InAppPurchasing;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Resources.Dashboards;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

public sealed class DigitalGaugeDesignerViewModel : GaugeDesignerViewModel
{
    #region Fields
    readonly IDashboardPreferences preferences;
    DigitalGaugeView digitalGauge;

    /// <summary>
    /// Last value set through GaugeValue, re-applied to each new view in OnNewStyleApplied.
    /// </summary>
    double gaugeValue;

    public DigitalGaugeDesignerViewModel(DashboardItem dashboardItem, IDashboardPreferences preferences, IDirectoryService directoryService, INavigationService navigationService,
        IDialogService dialogService, IErrorService errorService)
        : base(dashboardItem, directoryService, navigationService, dialogService, errorService)
    {
        // Assigned before CreateGaugeView, which passes these preferences to the new view.
        this.preferences = preferences;
        digitalGauge = (DigitalGaugeView)CreateGaugeView(GaugeConfiguration.Style);
        // Registered before OnNewStyleApplied so that Gauge returns this view there.
        SetGauge(digitalGauge);
        OnNewStyleApplied();
    }

    protected override Task<IList<GaugeTemplate>> GetBuiltInTemplatesAsync() => GetBuiltInTemplatesAsync(DashboardItemType.DigitalGauge);

    protected override Task<IList<GaugeTemplate>> GetUserTemplatesAsync() => Task.FromResult(LoadUserTemplates<GaugeDigitalStyle>());

    /// <summary>
    /// The preview shows the gauge's loggable item, as the gauge on its page does.
    /// </summary>
    protected override IGaugeView CreateGaugeView(GaugeStyle style) => new DigitalGaugeView(PlatformContext.Instance, StyledConfiguration<DigitalGaugeConfiguration>(style), preferences, errorService)
    {
        RootBinding = new WeakReference<WelmeBex.Utilities.LoggableItem>(DashboardItem.LoggableItem)
    };

    protected override Task SaveActiveStyleAsTemplateAsync(string? templateName) =>
        SaveTemplate(templateName, name => GaugeStyleTemplateHelper.SaveDigitalTemplate(directoryService, name, (GaugeDigitalStyle)GaugeConfiguration.Style));

    /// <summary>
    /// Editors for the active style, replaced together by OnNewStyleApplied; both are null before
    /// its first run.
    /// </summary>
    GaugeValueFrameViewModel frame;
    GaugeWarningViewModel warnings;
    #endregion

    #region Properties
    public override double GaugeValue
    {
        get => gaugeValue;
        set
        {
            gaugeValue = value;
            digitalGauge.SetValue(value);
        }
    }

    DigitalGaugeConfiguration DigitalGaugeConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => GaugeConfiguration as DigitalGaugeConfiguration;
    }

    public GaugeValueFrameViewModel Frame
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => frame;
    }

    public GaugeWarningViewModel Warnings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => warnings;
    }
    #endregion

    #region Methods
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnNewStyleApplied()
    {
        // A non-null frame means editors from an earlier style exist and must be detached before
        // new ones are built.
        if (frame is not null)
        {
            TearDown();
        }

        digitalGauge = Gauge as DigitalGaugeView;
        var style = (GaugeDigitalStyle)DigitalGaugeConfiguration.Style;
        // The frame editor receives null as its second argument here.
        frame = new GaugeValueFrameViewModel(style.Frame, null, DialogService);
        // The warning editor gets the loggable item's minimum and maximum and the configured
        // number of decimals, read afresh at each rebuild.
        warnings = new GaugeWarningViewModel(style.Warning, DashboardItem.LoggableItem.MinimumValue, DashboardItem.LoggableItem.MaximumValue, DigitalGaugeConfiguration.NumDecimals.IntValue, DialogService);
        frame.StyleChanged += StyleEdited;
        if (style is not null)
        {
            // Warning changes reach StyleEdited through Warnings_StyleChanged, which TearDown
            // removes by that name.
            warnings.StyleChanged += Warnings_StyleChanged;
        }

        // An empty name raises change notification for all properties, so bindings see the new
        // Frame and Warnings.
        OnPropertyChanged(string.Empty);
        digitalGauge.SetValue(gaugeValue);

        var templateName = Preferences.Get<string>(Preferences.AppKey.LastTemplateSelected.ToString());

        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Free gauges select a template immediately, calling NewTemplateSelected inside this
            // dispatched call. Other product types wait for the user to continue past the
            // subscription dialog, whose action queues the selection once more. The default is the
            // first gauge template that generates a digital configuration with this product type;
            // with no such template, nothing is selected.
            if (DigitalGaugeConfiguration.ProductType == ProductType.Freebie)
            {
                SetDesignCallback(this);
                var templates = DashboardTemplate.TemplateGroupFor(TemplateGroup.Gauge);
                var template = templates?.FirstOrDefault(a =>
                    a.GeneratesType == ConfigurationType.DigitalGaugeConfiguration &&
                    a.ProductType == DigitalGaugeConfiguration.ProductType);

                // For example, a stored name that belongs to a compass template matches nothing
                // here, because GeneratesType must also be DigitalGaugeConfiguration, so the
                // default pick is kept.
                if (templateName?.Length > 0)
                    template = templates?.FirstOrDefault(a => a.Name == templateName &&
                        a.GeneratesType == ConfigurationType.DigitalGaugeConfiguration) ?? template;

                if (template is not null)
                    NewTemplateSelected(template);
            }
            else
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    var action = new DialogAction(() =>
                    {
                        DialogService?.DismissDialog();
                        SetDesignCallback(this);
                        var templates = DashboardTemplate.TemplateGroupFor(TemplateGroup.Gauge);
                        var template = templates?.FirstOrDefault(a =>
                            a.GeneratesType == ConfigurationType.DigitalGaugeConfiguration &&
                            a.ProductType == DigitalGaugeConfiguration.ProductType);

                        // A stored name overrides the default when it matches a digital gauge
                        // template; an unmatched name keeps the default.
                        if (templateName?.Length > 0)
                            template = templates?.FirstOrDefault(a => a.Name == templateName &&
                                a.GeneratesType == ConfigurationType.DigitalGaugeConfiguration) ?? template;

                        if (template is not null)
                            MainThread.BeginInvokeOnMainThread(() => NewTemplateSelected(template));
                    })
                    {
                        Title = Resources.General.Strings.ContinueText,
                        Style = DialogActionStyle.Continue,
                        Enabled = true
                    };

                    var premiumContent = new SubscriptionRequestDialogContent(Resources.Dashboards.Strings.DigitalGaugePremium,
                        IAPGroup.PremiumGauges,
                        DigitalGaugeConfiguration.ProductType)
                    { Action = action };

                    DialogService?.PresentDialog(new WelmeBexDialogViewModel(premiumContent));
                });
        });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void TearDown()
    {
        // Detaches the frame handler before tearing that editor down, undoing the subscription
        // made in OnNewStyleApplied.
        frame.StyleChanged -= StyleEdited;
        Frame?.TearDown();

        if (Warnings is not null)
            Warnings.StyleChanged -= Warnings_StyleChanged;
        Warnings?.TearDown();

        // Clears the validation state and feedback text left from the previous style.
        IsValid = DataValidation.ValidNotChecked;
        FeedbackMessage = string.Empty;
    }
    #endregion

    #region Event Handling
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Warnings_StyleChanged(object? sender, EventArgs e) => StyleEdited(sender, e);
    #endregion
}

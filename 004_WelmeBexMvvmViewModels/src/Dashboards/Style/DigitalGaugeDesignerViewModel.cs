using WelmeBex.AppCore.Services;
using WelmeBex.Dashboards.Designer;
using WelmeBex.Dashboards.Enums;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.Dashboards.Gauges.Visuals;
using WelmeBex.OBD2.PIDs;
using WelmeBex.Resources.Dashboards;
using WelmeBex.Utilities.Settings;
using System.Runtime.CompilerServices;

namespace WelmeBex.Mvvm.ViewModels.Dashboards.Style;

/// <summary>
/// Designer for digital gauges; it exposes frame and warning style editors and applies a template
/// whenever a new style is applied.
/// </summary>
public sealed class DigitalGaugeDesignerViewModel : GaugeDesignerViewModel
{
    #region Fields
    readonly Preferences preferences;
    DigitalGaugeView digitalGauge;

    double gaugeValue;

    GaugeValueFrameViewModel frame;
    GaugeWarningViewModel warnings;
    #endregion

    #region Properties
    public override double GaugeValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { }
    }

    DigitalGaugeConfiguration DigitalGaugeConfiguration
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get => GaugeToDesign?.Configuration as DigitalGaugeConfiguration;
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
        digitalGauge = GaugeToDesign?.DetailView as DigitalGaugeView;
        var style = digitalGauge?.Style;
        // The warnings handler is attached only when the detail view is a digital gauge with a
        // style, and detached in TearDown.
        if (style is not null)
        {
            warnings.StyleChanged += Warnings_StyleChanged;
        }

        // Read once so the free path and the dialog's continue action use the same stored template
        // name.
        var templateName = Preferences.Get<string>(Preferences.AppKey.LastTemplateSelected.ToString());

        MainThread.BeginInvokeOnMainThread(() =>
        {
            // Freebie gauges apply a template at once; other product types wait for the user to
            // continue past the subscription prompt.
            if (DigitalGaugeConfiguration.ProductType == ProductType.Freebie)
            {
                SetDesignCallback(this);
                var templates = DashboardTemplate.TemplateGroupFor(TemplateGroup.Gauge);
                var template = templates?.FirstOrDefault(a =>
                    a.GeneratesType == ConfigurationType.DigitalGaugeConfiguration &&
                    a.ProductType == DigitalGaugeConfiguration.ProductType);

                if (templateName?.Length > 0)
                    template = templates?.FirstOrDefault(a => a.Name == templateName);

                // Unlike the premium path, this call runs directly inside the already queued
                // main-thread callback.
                if (template is not null)
                    NewTemplateSelected(template);
            }
            else
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Runs only on continue: dismiss the dialog, set the design callback, then
                    // queue the template for the main thread.
                    var action = new DialogAction(() =>
                    {
                        DialogService?.DismissDialog();
                        SetDesignCallback(this);
                        var templates = DashboardTemplate.TemplateGroupFor(TemplateGroup.Gauge);
                        var template = templates?.FirstOrDefault(a =>
                            a.GeneratesType == ConfigurationType.DigitalGaugeConfiguration &&
                            a.ProductType == DigitalGaugeConfiguration.ProductType);

                        // A stored name overrides the default and is matched across the whole
                        // gauge group regardless of configuration type.
                        if (templateName?.Length > 0)
                            template = templates?.FirstOrDefault(a => a.Name == templateName);

                        if (template is not null)
                            MainThread.BeginInvokeOnMainThread(() => NewTemplateSelected(template));
                    })
                    {
                        Title = Resources.AppResources.Continue,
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

    /// <summary>
    /// Detaches the warnings handler before tearing the warnings editor down, then resets
    /// validation state and feedback.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void TearDown()
    {
        Frame?.TearDown();

        if (Warnings is not null)
            Warnings.StyleChanged -= Warnings_StyleChanged;
        Warnings?.TearDown();

        IsValid = DataValidation.ValidNotChecked;
        FeedbackMessage = string.Empty;
    }
    #endregion

    #region Event Handling
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Warnings_StyleChanged(object sender, EventArgs e)
    {
    }
    #endregion
}

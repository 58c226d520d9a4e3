namespace WelmeBex.Resources.Dashboard {
    using System;
    
    
    
public class Strings {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    public static global::System.Resources.ResourceManager ResourceManager {
        get {
            if (object.ReferenceEquals(resourceMan, null)) {
                global::System.Resources.ResourceManager manager = new global::System.Resources.ResourceManager("WelmeBex.Resources.Dashboard.Strings", typeof(Strings).Assembly);
                resourceMan = manager;
            }
            return resourceMan;
        }
    }
    
    public static string AddDashboardText {
        get {
            return ResourceManager.GetString("AddDashboardText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Add Display.
    /// </summary>
    public static string AddDisplayText {
        get {
            return ResourceManager.GetString("AddDisplayText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Add Range.
    /// </summary>
    public static string AddRangeText {
        get {
            return ResourceManager.GetString("AddRangeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Angles.
    /// </summary>
    public static string AnglesText {
        get {
            return ResourceManager.GetString("AnglesText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to ArcGauge.
    /// </summary>
    public static string ArcGaugeDescriptionText {
        get {
            return ResourceManager.GetString("ArcGaugeDescriptionText", resourceCulture);
        }
    }
    
    public static string ArcGaugeText {
        get {
            return ResourceManager.GetString("ArcGaugeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Axis.
    /// </summary>
    public static string AxisText {
        get {
            return ResourceManager.GetString("AxisText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Back Gradient Radius.
    /// </summary>
    public static string BackGradientRadiusText {
        get {
            return ResourceManager.GetString("BackGradientRadiusText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Background Color.
    /// </summary>
    public static string BackgroundColorText {
        get {
            return ResourceManager.GetString("BackgroundColorText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Back Inner Color.
    /// </summary>
    public static string BackInnerColorText {
        get {
            return ResourceManager.GetString("BackInnerColorText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Back Outer Color.
    /// </summary>
    public static string BackOuterColorText {
        get {
            return ResourceManager.GetString("BackOuterColorText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Baseline.
    /// </summary>
    public static string BaselineText {
        get {
            return ResourceManager.GetString("BaselineText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Bevel.
    /// </summary>
    public static string BevelText {
        get {
            return ResourceManager.GetString("BevelText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Border Color.
    /// </summary>
    public static string BorderColorText {
        get {
            return ResourceManager.GetString("BorderColorText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Border Width.
    /// </summary>
    public static string BorderWidthText {
        get {
            return ResourceManager.GetString("BorderWidthText", resourceCulture);
        }
    }
    
    public static string BringToFrontText {
        get {
            return ResourceManager.GetString("BringToFrontText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to ClockGauge.
    /// </summary>
    public static string ClockGaugeDescriptionText {
        get {
            return ResourceManager.GetString("ClockGaugeDescriptionText", resourceCulture);
        }
    }

    public static string Color1Text {
        get {
            return ResourceManager.GetString("Color1Text", resourceCulture);
        }
    }

    public static string Color2Text {
        get {
            return ResourceManager.GetString("Color2Text", resourceCulture);
        }
    }

    public static string CompassGaugeDescriptionText {
        get {
            return ResourceManager.GetString("CompassGaugeDescriptionText", resourceCulture);
        }
    }
    
    public static string CompassText {
        get {
            return ResourceManager.GetString("CompassText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Are you sure you want to load the complete set of default dashboards for this vehicle?.
    /// </summary>
    public static string ConfirmLoadDefaultDashboardsForVehicleText {
        get {
            return ResourceManager.GetString("ConfirmLoadDefaultDashboardsForVehicleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Are you sure you want to load the complete set of default dashboards?.
    /// </summary>
    public static string ConfirmLoadDefaultDashboardsText {
        get {
            return ResourceManager.GetString("ConfirmLoadDefaultDashboardsText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Are you sure you want to remove this item?.
    /// </summary>
    public static string ConfirmRemoveItemText {
        get {
            return ResourceManager.GetString("ConfirmRemoveItemText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Dashboard Settings.
    /// </summary>
    public static string DashboardSettingsText {
        get {
            return ResourceManager.GetString("DashboardSettingsText", resourceCulture);
        }
    }
    
    public static string DashboardSnapToGridDescriptionText {
        get {
            return ResourceManager.GetString("DashboardSnapToGridDescriptionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Snap To Grid.
    /// </summary>
    public static string DashboardSnapToGridText {
        get {
            return ResourceManager.GetString("DashboardSnapToGridText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to DigitalGauge.
    /// </summary>
    public static string DigitalGaugeDescriptionText {
        get {
            return ResourceManager.GetString("DigitalGaugeDescriptionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to DigitalGauge.
    /// </summary>
    public static string DigitalGaugeText {
        get {
            return ResourceManager.GetString("DigitalGaugeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Display Configuration.
    /// </summary>
    public static string DisplayConfigurationText {
        get {
            return ResourceManager.GetString("DisplayConfigurationText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Display copied. Use the menu to paste it..
    /// </summary>
    public static string DisplayCopiedUseMenuToPasteText {
        get {
            return ResourceManager.GetString("DisplayCopiedUseMenuToPasteText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Type.
    /// </summary>
    public static string DisplayTypeText {
        get {
            return ResourceManager.GetString("DisplayTypeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Move.
    /// </summary>
    public static string DragAndMoveText {
        get {
            return ResourceManager.GetString("DragAndMoveText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Edit Display.
    /// </summary>
    public static string EditDisplayText {
        get {
            return ResourceManager.GetString("EditDisplayText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Drag a gauge from the menu to add it to this dashboard.
    /// </summary>
    public static string EmptyDashboardInstructionsText {
        get {
            return ResourceManager.GetString("EmptyDashboardInstructionsText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to End Angle.
    /// </summary>
    public static string EndAngleText {
        get {
            return ResourceManager.GetString("EndAngleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Fill.
    /// </summary>
    public static string FillText {
        get {
            return ResourceManager.GetString("FillText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Flatness.
    /// </summary>
    public static string FlatnessText {
        get {
            return ResourceManager.GetString("FlatnessText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Font Scale.
    /// </summary>
    public static string FontScaleText {
        get {
            return ResourceManager.GetString("FontScaleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Frame.
    /// </summary>
    public static string FrameText {
        get {
            return ResourceManager.GetString("FrameText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Glass Effect.
    /// </summary>
    public static string GlassEffectText {
        get {
            return ResourceManager.GetString("GlassEffectText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Gradient Radius.
    /// </summary>
    public static string GradientRadiusText {
        get {
            return ResourceManager.GetString("GradientRadiusText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to GraphGauge.
    /// </summary>
    public static string GraphGaugeDescriptionText {
        get {
            return ResourceManager.GetString("GraphGaugeDescriptionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Item Height.
    /// </summary>
    public static string HeightDashboardItemText {
        get {
            return ResourceManager.GetString("HeightDashboardItemText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Horizontal Location.
    /// </summary>
    public static string HorizontalPositionText {
        get {
            return ResourceManager.GetString("HorizontalPositionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Inner Color.
    /// </summary>
    public static string InnerColorText {
        get {
            return ResourceManager.GetString("InnerColorText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Inner Position.
    /// </summary>
    public static string InnerPositionText {
        get {
            return ResourceManager.GetString("InnerPositionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Knob.
    /// </summary>
    public static string KnobText {
        get {
            return ResourceManager.GetString("KnobText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Labels.
    /// </summary>
    public static string LabelsText {
        get {
            return ResourceManager.GetString("LabelsText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Landscape.
    /// </summary>
    public static string LandscapeConfigurationCaption {
        get {
            return ResourceManager.GetString("LandscapeConfigurationCaption", resourceCulture);
        }
    }
    
    public static string LeftDashboardItemText {
        get {
            return ResourceManager.GetString("LeftDashboardItemText", resourceCulture);
        }
    }
    
    public static string LineLengthText {
        get {
            return ResourceManager.GetString("LineLengthText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Load Default Dashboards.
    /// </summary>
    public static string LoadDefaultDashboardsText {
        get {
            return ResourceManager.GetString("LoadDefaultDashboardsText", resourceCulture);
        }
    }
    
    public static string LoadTemplateText {
        get {
            return ResourceManager.GetString("LoadTemplateText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Major Tick Length.
    /// </summary>
    public static string MajorLengthText {
        get {
            return ResourceManager.GetString("MajorLengthText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Major Tick Interval.
    /// </summary>
    public static string MajorTicksText {
        get {
            return ResourceManager.GetString("MajorTicksText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to MapGauge.
    /// </summary>
    public static string MapGaugeDescriptionText {
        get {
            return ResourceManager.GetString("MapGaugeDescriptionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to MapGauge.
    /// </summary>
    public static string MapGaugeText {
        get {
            return ResourceManager.GetString("MapGaugeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Minor Tick Length.
    /// </summary>
    public static string MinorLengthText {
        get {
            return ResourceManager.GetString("MinorLengthText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Minor Tick Interval.
    /// </summary>
    public static string MinorTicksText {
        get {
            return ResourceManager.GetString("MinorTicksText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Multiplier.
    /// </summary>
    public static string MultiplierText {
        get {
            return ResourceManager.GetString("MultiplierText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Needle.
    /// </summary>
    public static string NeedleText {
        get {
            return ResourceManager.GetString("NeedleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Offset from Tick Line.
    /// </summary>
    public static string OffsetFromTicklineText {
        get {
            return ResourceManager.GetString("OffsetFromTicklineText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Outer Color.
    /// </summary>
    public static string OuterColorText {
        get {
            return ResourceManager.GetString("OuterColorText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Outer Position.
    /// </summary>
    public static string OuterPositionText {
        get {
            return ResourceManager.GetString("OuterPositionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Pointer.
    /// </summary>
    public static string PointerText {
        get {
            return ResourceManager.GetString("PointerText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Portrait.
    /// </summary>
    public static string PortraitConfigurationCaption {
        get {
            return ResourceManager.GetString("PortraitConfigurationCaption", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Position.
    /// </summary>
    public static string PositionText {
        get {
            return ResourceManager.GetString("PositionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Press &amp; Hold Display To Modify Settings.
    /// </summary>
    public static string PressAndHoldDisplayToModifySettingsText {
        get {
            return ResourceManager.GetString("PressAndHoldDisplayToModifySettingsText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to PushButtonGauge.
    /// </summary>
    public static string PushButtonGaugeDescriptionText {
        get {
            return ResourceManager.GetString("PushButtonGaugeDescriptionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Pushed Back Inner Color.
    /// </summary>
    public static string PushedBackInnerColorText {
        get {
            return ResourceManager.GetString("PushedBackInnerColorText", resourceCulture);
        }
    }
    
    public static string RadialGaugeDescriptionText {
        get {
            return ResourceManager.GetString("RadialGaugeDescriptionText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to RadialGauge.
    /// </summary>
    public static string RadialGaugeText {
        get {
            return ResourceManager.GetString("RadialGaugeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Radius.
    /// </summary>
    public static string RadiusText {
        get {
            return ResourceManager.GetString("RadiusText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Range Appearance.
    /// </summary>
    public static string RangeAppearanceText {
        get {
            return ResourceManager.GetString("RangeAppearanceText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Range.
    /// </summary>
    public static string RangeText {
        get {
            return ResourceManager.GetString("RangeText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Remove Dashboard.
    /// </summary>
    public static string RemoveDashboardText {
        get {
            return ResourceManager.GetString("RemoveDashboardText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Remove Display.
    /// </summary>
    public static string RemoveDisplayText {
        get {
            return ResourceManager.GetString("RemoveDisplayText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Rose.
    /// </summary>
    public static string RoseText {
        get {
            return ResourceManager.GetString("RoseText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Rotate.
    /// </summary>
    public static string RotateText {
        get {
            return ResourceManager.GetString("RotateText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Save Template.
    /// </summary>
    public static string SaveTemplateText {
        get {
            return ResourceManager.GetString("SaveTemplateText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Send to Back.
    /// </summary>
    public static string SendToBackText {
        get {
            return ResourceManager.GetString("SendToBackText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Size &amp; Location.
    /// </summary>
    public static string SizeAndLocationText {
        get {
            return ResourceManager.GetString("SizeAndLocationText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Start Angle.
    /// </summary>
    public static string StartAngleText {
        get {
            return ResourceManager.GetString("StartAngleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Style.
    /// </summary>
    public static string StyleText {
        get {
            return ResourceManager.GetString("StyleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Swipe left or right to change between dashboards.
    /// </summary>
    public static string SwipeLeftOrRightToChangeBetweenDashboardsText {
        get {
            return ResourceManager.GetString("SwipeLeftOrRightToChangeBetweenDashboardsText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to --.
    /// </summary>
    public static string TitleBlankText {
        get {
            return ResourceManager.GetString("TitleBlankText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Title.
    /// </summary>
    public static string TitleLabelText {
        get {
            return ResourceManager.GetString("TitleLabelText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Toggle HUD Mode.
    /// </summary>
    public static string ToggleHudModeText {
        get {
            return ResourceManager.GetString("ToggleHudModeText", resourceCulture);
        }
    }
    
    public static string TopDashboardItemText {
        get {
            return ResourceManager.GetString("TopDashboardItemText", resourceCulture);
        }
    }

    /// <summary>
    ///  Looks up a localized string similar to Units.
    /// </summary>
    public static string UnitsLabelText {
        get {
            return ResourceManager.GetString("UnitsLabelText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Use the menu button to add gauges and dashboards.
    /// </summary>
    public static string UseMenuButtonToAddGaugesAndDashboardsText {
        get {
            return ResourceManager.GetString("UseMenuButtonToAddGaugesAndDashboardsText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Value.
    /// </summary>
    public static string ValueLabelText {
        get {
            return ResourceManager.GetString("ValueLabelText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to ValueVisible.
    /// </summary>
    public static string ValueVisibleText {
        get {
            return ResourceManager.GetString("ValueVisibleText", resourceCulture);
        }
    }
    
    /// <summary>
    ///  Looks up a localized string similar to Visible.
    /// </summary>
    public static string VisibleText {
        get {
            return ResourceManager.GetString("VisibleText", resourceCulture);
        }
    }
    
    public static string WidthDashboardItemText {
        get {
            return ResourceManager.GetString("WidthDashboardItemText", resourceCulture);
        }
    }
}
}

/*
 * Puts four dials on a performance dashboard and passes OBD2 responses on to them. CreateDashboard
 * first picks the layout object, then builds the speed, RPM, power and torque dials against that
 * layout and registers each one with the shared dashboard service. It then sends every registered
 * item an empty response and hooks the layout to the service's layout-change event. SetPIDResponse
 * is the later data path: each response goes only to the registered items whose PID list names it.
 * CreateDashboard must run before SetPIDResponse, because the dials only exist once it has run.
 */
using WelmeBex.Core;
using WelmeBex.Core.ProgramInformation;
using WelmeBex.AppCore.Services;
using WelmeBex.OBD2;
using WelmeBex.OBD2.DataItems;
using WelmeBex.Dashboards;
using WelmeBex.Dashboards.Dials.EngineRPM;
using WelmeBex.Dashboards.Dials.Power;
using WelmeBex.Dashboards.Dials.Speed;
using WelmeBex.Dashboards.Dials.Torque;
using WelmeBex.OBD2.Parameters.Responses;
using System.Runtime.CompilerServices;
using WelmeBex.Utilities;
using WelmeBex.Graphing;
using Colors = WelmeBex.Core.Colors;

namespace WelmeBex.Mvvm.ViewModels.Performance;

internal class PerformanceDashboard
{
    /// <summary>
    /// Radius percentage used by all four dials, so they are all drawn at the same size.
    /// </summary>
    private const float SizePercentage = 70;
    /// <summary>
    /// Shared 15 offset; the power dial uses it for X and the torque dial for Y, while the other
    /// coordinates are written as literals.
    /// </summary>
    private const float PositionPercentage = 15;

    private readonly IDashboardService dashboardService;

    internal PerformanceDashboard(IDashboardService dashboardService)
    {
        this.dashboardService = dashboardService;
    }

    /// <summary>
    /// The dashboard layout
    /// </summary>
    /// <remarks>
    /// This is the main visible element.  It's the only reason for the class.
    /// </remarks>
    internal IDashboardPageLayout Layout { get; private set; }

    /// <summary>
    /// Create all the dashboard items and add them to the dashboard
    /// </summary>
    internal void CreateDashboard()
    {
        // On a rebuild, the previous layout is unhooked from the service event before Layout is
        // replaced, so the old layout stops receiving layout-change calls.
        if (Layout is not null)
        {
            dashboardService.DashboardLayoutChanged -= Layout.InvokeLayoutChanged;
        }

        Colors graphColors = ColorScheme.Graph;
        // The same 800 by 600 rectangle is given to whichever layout is chosen below.
        var rect = new RectF(0, 0, 800, 600);
        // The swatch layout is built on every call, but it is kept only when the VIN is known;
        // otherwise it is discarded.
        var swatch = new SwatchDashboardLayout(rect)
        {
            EditButtonBackgroundPaint = { Color = graphColors.ButtonBackgroundColor },
            EditButtonBorderPaint = { Color = graphColors.ButtonBorderColor },
            EditButtonPaint = { Color = graphColors.ButtonTextColor }
        };

        // A known VIN gives the swatch layout with a colour handler typed to PIDValuesDashSwatch;
        // an unknown VIN gives a MyFactoryLayout instead.
        if (!StaticData.IsUnknownVin)
        {
            var colorHandler = new SwatchColorHandler<PIDValuesDashSwatch>();
            swatch.SetColorHandler(colorHandler);
            Layout = swatch;
        }
        else
        {
            Layout = new MyFactoryLayout(rect);
        }

        // Layout must already be set at this point, because each dial's constructor receives it.
        // Items are added to the service in this order.
        createSpeedDashboardItem();
        createEngineRPMDashboardItem();
        createEnginePowerDashboardItem();
        createTorqueDashboardItem();

        // we do this because we may have recreated the dashboard, so this will send them all arguments needed
        dashboardService.ForEachDashboardItem(dashboardItem =>
            dashboardItem.SetPIDResponse(DataItemConstants.NullPIDResponse));

        // since we just created this, we'll ask for a layout change here
        dashboardService.DashboardLayoutChanged += Layout.InvokeLayoutChanged;
    }

    /// <summary>
    /// For every registered item whose PIDs contain the response's PID, a loggable item is built
    /// with that item's own FormatString. Items whose loggable item comes back null are skipped.
    /// For example, if two items list the PID and one format gives null, only the other item is
    /// updated. The query is deferred, so CreatePIDLoggableItem runs while the foreach enumerates.
    /// </summary>
    internal void SetPIDResponse(PIDResponse pidResponse)
    {
        var itemsToSend = dashboardService
            .Where(dashboardItem => dashboardItem.PIDs.Contains(pidResponse.PID))
            .Select(dashboardItem => new
            {
                dashboardItem,
                pidLoggableItem = pidResponse.CreatePIDLoggableItem(dashboardItem.FormatString)
            });

        foreach (var sendable in itemsToSend.Where(sendable => sendable.pidLoggableItem is not null))
        {
            sendable.dashboardItem.SetPIDResponse(sendable.pidLoggableItem);
        }
    }

    private void createSpeedDashboardItem()
    {
        // Each create method reads ColorScheme.Graph again, so the dials take whatever scheme is
        // current when CreateDashboard runs.
        Colors graphColors = ColorScheme.Graph;
        SpeedEllipticalDashboardItem speedDashboardItem = new SpeedEllipticalDashboardItem(Layout, dashboardService)
        {
            FontColor = graphColors.FontColor,
            FontPath = graphColors.FontPath,
            TickPaint = { Color = graphColors.DialTickColor },
            LabelTextSizePercentage = 50,
            BoldPointsPercentage = 0.30f,
            BoldPaint = { Color = graphColors.BoldDialColor },
            NumberPaint = { Color = graphColors.DialNumberPaint },
            Paint = { Color = graphColors.DialTextColor },
            NarrowPaint = { Color = graphColors.DialPointerColor },
            RadiusPercentage = SizePercentage,
            XCoordinatePercentage = 85f,
            YCoordinatePercentage = 85f
        };

        // Once added, the item takes part in ForEachDashboardItem and in the PID filtering done by
        // SetPIDResponse.
        dashboardService.Add(speedDashboardItem);
    }

    private void createEngineRPMDashboardItem()
    {
        Colors graphColors = ColorScheme.Graph;
        EngineRPMEllipticalDashboardItem engineRpmDashboardItem = new EngineRPMEllipticalDashboardItem(Layout, dashboardService)
        {
            FontColor = graphColors.FontColor,
            FontPath = graphColors.FontPath,
            TickPaint = { Color = graphColors.DialTickColor },
            LabelTextSizePercentage = 50,
            BoldPointsPercentage = 0.30f,
            BoldPaint = { Color = graphColors.BoldDialColor },
            NumberPaint = { Color = graphColors.DialNumberPaint },
            Paint = { Color = graphColors.DialTextColor },
            NarrowPaint = { Color = graphColors.DialPointerColor },
            RadiusPercentage = SizePercentage,
            XCoordinatePercentage = 15f,
            YCoordinatePercentage = 85f,
        };

        dashboardService.Add(engineRpmDashboardItem);
    }

    private void createEnginePowerDashboardItem()
    {
        Colors graphColors = ColorScheme.Graph;
        var powerDashboardItem = new PowerEllipticalDashboardItem(Layout, dashboardService)
        {
            FontColor = graphColors.FontColor,
            FontPath = graphColors.FontPath,
            TickPaint = { Color = graphColors.DialTickColor },
            LabelTextSizePercentage = 50,
            BoldPointsPercentage = 0.30f,
            BoldPaint = { Color = graphColors.BoldDialColor },
            NumberPaint = { Color = graphColors.DialNumberPaint },
            Paint = { Color = graphColors.DialTextColor },
            NarrowPaint = { Color = graphColors.DialPointerColor },
            RadiusPercentage = SizePercentage,
            XCoordinatePercentage = PositionPercentage,
            YCoordinatePercentage = 15f,
        };

        dashboardService.Add(powerDashboardItem);
    }

    private void createTorqueDashboardItem()
    {
        Colors graphColors = ColorScheme.Graph;
        var torqueDashboardItem = new TorqueEllipticalDashboardItem(Layout, dashboardService)
        {
            FontColor = graphColors.FontColor,
            FontPath = graphColors.FontPath,
            TickPaint = { Color = graphColors.DialTickColor },
            LabelTextSizePercentage = 50,
            BoldPointsPercentage = 0.30f,
            BoldPaint = { Color = graphColors.BoldDialColor },
            NumberPaint = { Color = graphColors.DialNumberPaint },
            Paint = { Color = graphColors.DialTextColor },
            NarrowPaint = { Color = graphColors.DialPointerColor },
            RadiusPercentage = SizePercentage,
            XCoordinatePercentage = 85,
            YCoordinatePercentage = PositionPercentage,
        };

        dashboardService.Add(torqueDashboardItem);
    }
}

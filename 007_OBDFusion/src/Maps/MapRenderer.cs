/*
 * Draws on a MAUI map that it holds as its own content: pins, a blue line of the user's positions,
 * and path lines. Pins added through AddPin are kept in a dictionary that maps each app pin to its
 * map pin, so RemovePin and UpdatePin can find the one drawn. Path lines are kept in a list, so
 * ClearPath can take off just those. The user's line is added once in the constructor, and after
 * that only its points change. The Task-returning methods finish their work before they return a
 * completed task.
 */
using Microsoft.Maui.Controls.Maps;
using Microsoft.Maui.Maps;
using WelmeBex.AppCore.Maps;
using WelmeBex.Dashboards.Gauges;
using WelmeBex.OBD2;
using WelmeBex.OBD2.ECU;
using WelmeBex.Utilities;
using WelmeBex.Utilities.Locations;
using AppColor = WelmeBex.Core.Graphics.Color;
using AppDistance = WelmeBex.Utilities.Locations.Distance;
using AppLocation = WelmeBex.Utilities.Locations.Location;
using MauiLocation = Microsoft.Maui.Devices.Sensors.Location;
using Map = Microsoft.Maui.Controls.Maps.Map;

namespace OBDFusion.Maps;

/// <summary>
/// The app's map renderer: a map view whose pins and lines it draws; the user's position and path
/// and a log's path drawn in the colours of its values. As a map gauge's provider, it shows in the
/// gauge's frame, centred on the location the gauge follows and marking it.
/// </summary>
public class MapRenderer : BasicMapRenderer, IMapRenderer, IMapProvider
{
    private static readonly ColorMap colorMap = new(false);
    private readonly Map map = new();
    private readonly Polyline userPath = new() { StrokeWidth = 5, StrokeColor = Colors.Blue };
    /// <summary>
    /// Holds the lines from AddPolyline and the DisplayColorPath segments. The user's line is kept
    /// apart, so ClearPath leaves it.
    /// </summary>
    private readonly List<Polyline> path = [];
    /// <summary>
    /// Holds only pins from AddPin. Markers from CenterAndMarkLocation go straight to the map and
    /// are not kept here.
    /// </summary>
    private readonly Dictionary<IMapPin, Pin> pins = [];
    private MapDisplayMode mapDisplayMode = MapDisplayMode.Street;
    /// <summary>
    /// Null until SetPosition, so CenterAndZoomOnMyLocation does nothing before the first position.
    /// </summary>
    private LatLon? userPosition;

    public MapRenderer()
    {
        Content = map;
        map.MapElements.Add(userPath);
    }

    public float PolylineStrokeWidth => 5;

    public AppColor DefaultPolylineColor => AppColor.FromRgb(0, 0, 255);

    public double FilteredRadius => 10;

    public MapDisplayMode MapDisplayMode
    {
        get => mapDisplayMode;
        set => SetMapType(value);
    }

    public bool TrafficEnabled
    {
        get => map.IsTrafficEnabled;
        set => map.IsTrafficEnabled = value;
    }

    public bool IsShowingUser
    {
        get => map.IsShowingUser;
        set => map.IsShowingUser = value;
    }

    /// <summary>
    /// The direction the user heads in, in degrees.
    /// </summary>
    public double UserHeading { get; private set; }

    /// <summary>
    /// The map this draws on.
    /// </summary>
    public Map Map => map;

    private static MauiLocation ToMaui(LatLon position) => new(position.Latitude, position.Longitude);

    public void MoveToRegion(AppLocation center, AppDistance radius) =>
        map.MoveToRegion(MapSpan.FromCenterAndRadius(ToMaui(center.LatLon), Microsoft.Maui.Maps.Distance.FromKilometers(radius.Meters / 1000)));

    public Task MoveToRegionAsync(AppLocation center, AppDistance radius)
    {
        MoveToRegion(center, radius);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Centres on the midpoint, and each span is the degree difference times spanZoomLevel.
    /// Latitudes 10 and 12 with longitudes 20 and 26 at zoom 1.5 give centre (11, 23) and spans of
    /// 3 and 9 degrees. Two equal points give spans of zero.
    /// </summary>
    public void MoveToRegion(AppLocation coordinate1, AppLocation coordinate2, double spanZoomLevel = 1)
    {
        LatLon first = coordinate1.LatLon, second = coordinate2.LatLon;
        map.MoveToRegion(new MapSpan(new MauiLocation((first.Latitude + second.Latitude) / 2, (first.Longitude + second.Longitude) / 2),
            Math.Abs(first.Latitude - second.Latitude) * spanZoomLevel, Math.Abs(first.Longitude - second.Longitude) * spanZoomLevel));
    }

    /// <summary>
    /// Keeps the requested mode. Any mode other than Satellite or Hybrid shows as Street, yet
    /// MapDisplayMode still returns the mode that was asked for.
    /// </summary>
    public void SetMapType(MapDisplayMode mapDisplayMode)
    {
        this.mapDisplayMode = mapDisplayMode;
        map.MapType = mapDisplayMode switch
        {
            MapDisplayMode.Satellite => MapType.Satellite,
            MapDisplayMode.Hybrid => MapType.Hybrid,
            _ => MapType.Street,
        };
    }

    View IMapProvider.Map => this;

    /// <summary>
    /// The radius is FilteredRadius (10) times UnitConverter.KilometersPerMile, passed as
    /// kilometres. SetPosition centres with the same radius.
    /// </summary>
    public void SetCenterLocation(double latitude, double longitude) =>
        map.MoveToRegion(MapSpan.FromCenterAndRadius(new MauiLocation(latitude, longitude), Microsoft.Maui.Maps.Distance.FromKilometers(FilteredRadius * UnitConverter.KilometersPerMile)));

    /// <summary>
    /// When asked, it clears the pins first, so the new pin is then the only one. The map is
    /// centred on it afterwards.
    /// </summary>
    public void CenterAndMarkLocation(double latitude, double longitude, bool removeOtherMarkers)
    {
        if (removeOtherMarkers)
            RemoveAllMarkers();
        map.Pins.Add(new Pin { Location = new MauiLocation(latitude, longitude) });
        SetCenterLocation(latitude, longitude);
    }

    /// <summary>
    /// ClearPinsAsync finishes before it returns, so discarding its task loses nothing. It empties
    /// the pin dictionary and every map pin, markers included.
    /// </summary>
    public void RemoveAllMarkers() => _ = ClearPinsAsync();

    /// <summary>
    /// The map draws no overlay of its own.
    /// </summary>
    public View CreateOverlayView() => null;

    public void OnContainerViewLoaded()
    {
    }

    /// <summary>
    /// Clears pins, then path lines, then the user's points. The user's line itself stays on the
    /// map.
    /// </summary>
    public async Task ClearAsync()
    {
        await ClearPinsAsync();
        await ClearPath();
        await ClearUserPath();
    }

    public IMapPin CreatePin(AppLocation location, string label, MapPinColor color, string address = null, MapPinAction action = MapPinAction.None) =>
        new MapPin(location, label, address, action);

    public IMapPin CreateImagePin(AppLocation location, string label, string imageSource, string address = null, MapPinAction action = MapPinAction.None) =>
        new MapPin(location, label, address, action);

    public void AddPin(IMapPin pin)
    {
        // The label comes from ToString, which for pins made here is their label. The address is
        // set only for those pins and is null for any other.
        var mapPin = new Pin { Location = ToMaui(pin.PinLocation.LatLon), Label = pin.ToString() ?? string.Empty, Address = (pin as MapPin)?.Address };
        // Adding the same pin again overwrites this entry but leaves the earlier map pin drawn, so
        // RemovePin then takes off only the newer one.
        pins[pin] = mapPin;
        map.Pins.Add(mapPin);
    }

    public void RemovePin(IMapPin pin)
    {
        if (pins.Remove(pin, out var mapPin))
            map.Pins.Remove(mapPin);
    }

    /// <summary>
    /// An unknown pin is ignored, and a null label keeps the current one.
    /// </summary>
    public void UpdatePin(IMapPin pin, AppLocation location, string label = null)
    {
        if (pins.TryGetValue(pin, out var mapPin))
        {
            mapPin.Location = ToMaui(location.LatLon);
            mapPin.Label = label ?? mapPin.Label;
        }
    }

    public Task AddPinsAsync(IEnumerable<IMapPin> pin)
    {
        foreach (var each in pin)
            AddPin(each);
        return Task.CompletedTask;
    }

    public Task ClearPinsAsync()
    {
        pins.Clear();
        map.Pins.Clear();
        return Task.CompletedTask;
    }

    public IPolyline CreatePolyline(AppColor strokeColor, float strokeWidth) => new MapPolyline(new Polyline { StrokeColor = strokeColor, StrokeWidth = strokeWidth });

    /// <summary>
    /// The cast accepts only polylines from CreatePolyline; any other IPolyline throws
    /// InvalidCastException.
    /// </summary>
    public void AddPolyline(IPolyline polyline)
    {
        var line = ((MapPolyline)polyline).Line;
        path.Add(line);
        map.MapElements.Add(line);
    }

    /// <summary>
    /// Cancellation is checked before each line, and lines already added stay on the map. The
    /// method is not async, so the OperationCanceledException is thrown from the call itself.
    /// </summary>
    public Task AddPolylinesAsync(IEnumerable<IPolyline> polylines, CancellationToken cancellationToken)
    {
        foreach (var polyline in polylines)
        {
            cancellationToken.ThrowIfCancellationRequested();
            AddPolyline(polyline);
        }
        return Task.CompletedTask;
    }

    /// <summary>
    /// The position is stored either way, but points reach the user's line only while IsShowingUser
    /// is on. Positions received while it is off leave no trace on the line.
    /// </summary>
    public Task SetPosition(LatLon position, bool center)
    {
        userPosition = position;
        if (IsShowingUser)
            userPath.Geopath.Add(ToMaui(position));
        if (center)
            map.MoveToRegion(MapSpan.FromCenterAndRadius(ToMaui(position), Microsoft.Maui.Maps.Distance.FromKilometers(FilteredRadius * UnitConverter.KilometersPerMile)));
        return Task.CompletedTask;
    }

    public void SetUserHeading(double heading) => UserHeading = heading;

    /// <summary>
    /// Unlike SetPosition, this takes the radius directly as kilometres.
    /// </summary>
    public Task CenterAndZoomOnMyLocation(double radius)
    {
        if (userPosition is LatLon position)
            map.MoveToRegion(MapSpan.FromCenterAndRadius(ToMaui(position), Microsoft.Maui.Maps.Distance.FromKilometers(radius)));
        return Task.CompletedTask;
    }

    /// <summary>
    /// A line from each point to the next, in the colour of the point's value against its maximum.
    /// </summary>
    public Task DisplayColorPath(List<LocationPoint> locations)
    {
        // The loop starts at 1, so each segment runs from the previous point to this one and takes
        // this point's colour. Fewer than two points draw nothing.
        for (int i = 1; i < locations.Count; i++)
        {
            var point = locations[i];
            // The share is the value over its maximum, clamped to 0–1, and a maximum of zero or
            // less gives 0, the first colour. For example, value 45, maximum 60 and 11 colours
            // give 0.75 × 10 = 7.5, which Math.Round rounds to the even 8.
            double share = point.MaximumValue > 0 ? Math.Clamp(point.LogItemValue / point.MaximumValue, 0, 1) : 0;
            var line = new Polyline { StrokeWidth = PolylineStrokeWidth, StrokeColor = colorMap.Colors[(int)Math.Round(share * (colorMap.Colors.Length - 1))] };
            line.Geopath.Add(ToMaui(locations[i - 1].LatLon));
            line.Geopath.Add(ToMaui(point.LatLon));
            path.Add(line);
            map.MapElements.Add(line);
        }
        return Task.CompletedTask;
    }

    public Task ClearPath()
    {
        foreach (var line in path)
            map.MapElements.Remove(line);
        path.Clear();
        return Task.CompletedTask;
    }

    public Task ClearUserPath()
    {
        // Only the points are cleared; the line stays in MapElements for the next positions.
        userPath.Geopath.Clear();
        return Task.CompletedTask;
    }

    /// <summary>
    /// A pin the renderer made.
    /// </summary>
    private sealed class MapPin(AppLocation location, string label, string address, MapPinAction action) : IMapPin
    {
        public AppLocation PinLocation => location;

        public MapPinAction Action => action;

        public string Address => address;

        public override string ToString() => label;
    }

    private sealed class MapPolyline(Polyline line) : IPolyline
    {
        public Polyline Line => line;

        public AppLocation LastLocation => line.Geopath.Count == 0 ? null : new AppLocation(new LatLon(line.Geopath[^1].Latitude, line.Geopath[^1].Longitude));

        public void Add(double latitude, double longitude) => line.Geopath.Add(new MauiLocation(latitude, longitude));
    }
}

/*
 * iOS map handler that draws the map's Polyline elements as MapKit overlays and offers static
 * switches to pause element and pin updates. CustomMapElements converts each Polyline's geopath
 * into an MKPolyline and builds a renderer with the line's color and width. It chains that
 * renderer into the map view's OverlayRenderer delegate before adding the overlay. The pin methods
 * have empty bodies, and AddMarker adds the annotation only when a map view exists.
 */
using OBDFusion.Primitives;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Maps;
using Microsoft.Maui.Maps.Handlers;
using Microsoft.Maui.Maps.Platform;
using Microsoft.Maui.Platform;
using System;
using System.Linq;
using CoreLocation;
using MapKit;
using UIKit;
using Microsoft.Maui;
using Microsoft.Maui.Graphics.Platform;
using CommunityToolkit.Maui.Views;

namespace OBDFusion.Maps.Handlers
{
    public partial class CustomMapHandler : MapHandler
    {
        /// <summary>
        /// Static, so suspending through one handler suspends element updates for every
        /// CustomMapHandler instance until any of them resumes.
        /// </summary>
        static bool disableElementUpdate;
        public void SuspendElementUpdates()
        {
            disableElementUpdate = true;
        }
        public void ResumeElementUpdates()
        {
            disableElementUpdate = false;
        }
        static bool disablePinUpdate;
        public void SuspendPinsUpdates()
        {
            disablePinUpdate = true;
        }

        public void ResumePinUpdates()
        {
            disablePinUpdate = false;
        }

        #region Map
        /// <summary>
        /// Skips all work while element updates are suspended, and for any handler that is not a
        /// CustomMapHandler.
        /// </summary>
        static void CustomMapElements(IMapHandler handler, IMap map)
        {
            if (!disableElementUpdate)
            {
                if (handler is CustomMapHandler nativeHandler)
                {
                    // Fails with InvalidOperationException when the base handler has not created
                    // the map view yet.
                    _ = nativeHandler.MapView ?? throw new InvalidOperationException($"{nameof(nativeHandler.MapView)} should have been set by base class.");
                    foreach (var e in map.Elements)
                    {
                        if (e is Microsoft.Maui.Controls.Maps.Polyline line)
                        {
                            var nativePath = MKPolyline.FromCoordinates(line.Geopath.Select(p => new CLLocationCoordinate2D(p.Latitude, p.Longitude)).ToArray());
                            // A stroke width of zero or less falls back to 10, so a line with
                            // StrokeWidth 0 draws 10 wide while 3.5 keeps 3.5.
                            var lineRenderer = new MKPolylineRenderer(nativePath)
                            {
                                StrokeColor = line.StrokeColor.ToPlatform(),
                                LineWidth = line.StrokeWidth <= 0 ? 10 : (float)line.StrokeWidth
                            };
                            var previousRenderer = nativeHandler.MapView.OverlayRenderer;
                            // Each polyline wraps the previous delegate. The handle comparison
                            // returns this renderer for its own overlay and passes other overlays
                            // down the chain. After lines A then B, the check runs B, then A, then
                            // the original delegate.
                            nativeHandler.MapView.OverlayRenderer = (mapView, overlay) => overlay.Handle == nativePath.Handle ? lineRenderer : previousRenderer?.Invoke(mapView, overlay);
                            nativeHandler.MapView.AddOverlay(nativePath);
                        }
                    }
                }
            }
        }

        static void CustomMapPins(IMapHandler handler, IMap map)
        {

        }


        #region MapListeners

        protected override void ConnectHandler(MauiMKMapView platformView)
        {
            base.ConnectHandler(platformView);
        }
        #endregion
        private static void PlatformMapPins(IMapHandler handler, IMap map)
        {
        }

        /// <summary>
        /// With no map view yet, the annotation is dropped, not queued.
        /// </summary>
        void AddMarker(IMapPin pin, IMKAnnotation annotation)
        {
            if (MapView == null) return;
            MapView.AddAnnotation(annotation);
        }


        internal void RefreshPin(IMapPin pin)
        {
        }

        #endregion

        #region Pin
        #endregion
    }
}

/*
 * Records each setting as a deferred call on a map, stored under the setter's name. A second call
 * to one setter replaces the first, and a setting stays for the life of the control. Refresh
 * builds a new map from the names present, replays every stored call, adds the control's size,
 * hooks the completion handler and starts the download. It returns before the image arrives.
 * SetAppIDAndToken must come first, because Refresh passes appId and token to the new map.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace NokiaMapSDK
{
    /// <summary>
    /// A control that shows a map: it keeps what its setters say and, on Refresh(), builds the map
    /// kind that fits (routes: RouteMap; POIs: POIMap; a place: AddressMap; a tilting angle:
    /// TiltingMap; else BaseMap), sized as the control, and shows its image, or the error in a
    /// message box. A setting that the kind built has no setter for is left out.
    /// </summary>
    public class NokiaMapControl : UserControl
    {
        private readonly Image image = new Image();
        /// <summary>
        /// Keyed by nameof the setter; Refresh tests these keys to pick the map kind.
        /// </summary>
        private readonly Dictionary<string, Action<BaseMap>> settings = new Dictionary<string, Action<BaseMap>>();
        private string appId;
        private string token;

        public NokiaMapControl()
        {
            Content = image;
        }

        public void SetAppIDAndToken(string appId, string token)
        {
            this.appId = appId;
            this.token = token;
        }

        public void SetCenter(GeoPoint center)
        {
            settings[nameof(SetCenter)] = map => map.SetCenter(center);
        }

        public void SetZoomLevel(int zoomLevel)
        {
            settings[nameof(SetZoomLevel)] = map => map.SetZoomLevel(zoomLevel);
        }

        public void SetScaleBarType(ScaleBarType scaleBarType)
        {
            settings[nameof(SetScaleBarType)] = map => map.SetScaleBarType(scaleBarType);
        }

        public void SetRadius(int radius)
        {
            settings[nameof(SetRadius)] = map => map.SetRadius(radius);
        }

        public void SetUncertainAreaRadius(int radius)
        {
            settings[nameof(SetUncertainAreaRadius)] = map => map.SetUncertainAreaRadius(radius);
        }

        public void SetLabelLanguage(LabelLanguageType language)
        {
            settings[nameof(SetLabelLanguage)] = map => map.SetLabelLanguage(language);
        }

        public void EnablePIP(bool enable)
        {
            settings[nameof(EnablePIP)] = map => map.EnablePIP(enable);
        }

        public void SetMapType(MapType mapType)
        {
            settings[nameof(SetMapType)] = map => map.SetMapType(mapType);
        }

        public void SetMarkerPosition(GeoPoint position)
        {
            settings[nameof(SetMarkerPosition)] = map => map.SetMarkerPosition(position);
        }

        public void SetTiltingAngle(int angle)
        {
            // The cast gives null on any other kind, so the angle is dropped. For example, with
            // SetPlaceInfo also stored, an AddressMap is built and no angle is sent.
            settings[nameof(SetTiltingAngle)] = map => (map as TiltingMap)?.SetTiltingAngle(angle);
        }

        public void SetPlaceInfo(PlaceInfo placeInfo)
        {
            settings[nameof(SetPlaceInfo)] = map => (map as AddressMap)?.SetPlaceInfo(placeInfo);
        }

        public void SetInfoBoxPosition(InfoBoxPosition position)
        {
            settings[nameof(SetInfoBoxPosition)] = map => (map as AddressMap)?.SetInfoBoxPosition(position);
        }

        public void MarkPOIs(List<GeoPoint> poiList)
        {
            // The lambda captures the list itself, which is read only when Refresh replays it, so
            // points added in between are sent.
            settings[nameof(MarkPOIs)] = map => (map as POIMap)?.MarkPOIs(poiList);
        }

        public void SetMergedOverlappingMarker(bool merged)
        {
            settings[nameof(SetMergedOverlappingMarker)] = map => (map as POIMap)?.SetMergedOverlappingMarker(merged);
        }

        /// <summary>The routes to draw, each once, at every Refresh().</summary>
        public void SetRoutes(List<RouteInfo> routes)
        {
            // A direct cast is enough, because Refresh tests the SetRoutes key first, so its
            // presence yields a RouteMap. That map counts routes from zero each time.
            settings[nameof(SetRoutes)] = map => routes.ForEach(((RouteMap)map).AddRoute);
        }

        public void Refresh()
        {
            // When several kinds apply, this order decides: with routes and POIs both stored, a
            // RouteMap is built and the POI settings do nothing.
            BaseMap map = settings.ContainsKey(nameof(SetRoutes)) ? new RouteMap(appId, token)
                : settings.ContainsKey(nameof(MarkPOIs)) ? new POIMap(appId, token)
                : settings.ContainsKey(nameof(SetPlaceInfo)) ? new AddressMap(appId, token)
                : settings.ContainsKey(nameof(SetTiltingAngle)) ? new TiltingMap(appId, token)
                : new BaseMap(appId, token);
            foreach (Action<BaseMap> setting in settings.Values)
                setting(map);
            // The control's Width and Height are cut to whole pixels in BaseMap, so 480.7 gives
            // w=480.
            map.SetMapSize(new Rect { Width = Width, Height = Height });
            // Runs where BaseMap.Refresh's await resumes. On error, the image already shown stays
            // as it was.
            map.DownloadMapImageCompleted += error =>
            {
                if (error != string.Empty)
                    MessageBox.Show(error);
                else
                    image.Source = map.GetMapImage();
            };
            map.Refresh();
        }
    }
}

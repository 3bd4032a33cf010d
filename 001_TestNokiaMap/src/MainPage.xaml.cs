/*
 * Requests static map images in response to button taps and shows the returned image in the img
 * control. Each builder method, TestBaseMap, TestTiltingMap, TestAddressMap, TestPOIMap and
 * RouteMap, creates one map object with the shared appId and token. It configures that map, sizes
 * it to img's Width and Height, subscribes baseMap_DownloadMapImageCompleted and calls Refresh to
 * start the download. The shared handler either shows the error text in a message box or reads the
 * image from the baseMap field, so every builder stores its map there. The constructor also
 * round-trips a series of points through GeoEncoding.
 */
using System;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using NokiaMapSDK;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Collections.Generic;

namespace TestNokiaMap
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Null until the first button tap. The field then holds the most recently built map of any
        /// kind, and the completion handler reads whatever it holds when it runs, not the object
        /// that raised the event.
        /// </summary>
        private BaseMap baseMap = null;
        /// <summary>
        /// These credentials are passed to every map constructor; all five map kinds share them.
        /// </summary>
        private string appId = "YOUR_APP_ID";
        private string token = "YOUR_APP_TOKEN";


        // Constructor
        public MainPage()
        {
            InitializeComponent();

           
            var point = new GeoPoint();
            point.Latitude = 67.371425;
            point.Longitude = 116.387695;
            
            // Steps one point 100 times by 0.05 degrees on both axes and round-trips each position
            // through GeoEncoding. For example, latitude ends at 67.371425 + 5 = 72.371425 and
            // longitude at 121.387695.
            for (int i = 0; i < 100; i++)
            {
                point.Latitude += 0.05;
                point.Longitude += 0.05;
               
                var code = GeoEncoding.Encoding(point);
                var point2 = GeoEncoding.Decoding(code);
                if (!point2.Equals(point))
                {
                }
            }
            
        }

        private void baseMapButton_Click(object sender, RoutedEventArgs e)
        {
            TestBaseMap();
        }

        private void tiltingMapButton_Click(object sender, RoutedEventArgs e)
        {
            TestTiltingMap();
        }

        private void addressMapButton_Click(object sender, RoutedEventArgs e)
        {
            TestAddressMap();
        }

        private void poiMapButton_Click(object sender, RoutedEventArgs e)
        {
            TestPOIMap();
        }
        
        /// <summary>
        /// Plain centred map at zoom 15 around latitude 39.903, longitude 116.3977. It uses a small
        /// white scale bar, a radius and an uncertainty radius of 1000 each, simplified-Chinese
        /// labels and PIP enabled. Unlike the other builders, it stores the map in baseMap before
        /// subscribing and refreshing.
        /// </summary>
        private void TestBaseMap()
        {
            // initialize baseMap component
            baseMap = new BaseMap(appId, token);
            
            // set parameters for the map
            GeoPoint centerLocation = new GeoPoint();
            centerLocation.Longitude = 116.3977;
            centerLocation.Latitude = 39.903;
            baseMap.SetCenter(centerLocation);
            baseMap.SetZoomLevel(15);
            baseMap.SetScaleBarType(ScaleBarType.WhiteSmall);
            baseMap.SetRadius(1000);
            // Only Width and Height of the Rect are set; X and Y stay 0. img must have an explicit
            // Width and Height, because an unset Silverlight size reads as NaN.
            Rect mapSize = new Rect();
            mapSize.Width = img.Width;
            mapSize.Height = img.Height;
            baseMap.SetMapSize(mapSize);
            baseMap.SetUncertainAreaRadius(1000);
            baseMap.SetLabelLanguage(LabelLanguageType.Zh_simple);
            baseMap.EnablePIP(true);

            // add EventHandler for baseMap
            baseMap.DownloadMapImageCompleted += baseMap_DownloadMapImageCompleted;

            // map image is retrieved from HERE Map CI Web Service here
            // note that no changes to the map will take place without 
            // calling Refresh() again
            baseMap.Refresh();
        }

        /// <summary>
        /// Uses the same centre as the base map, viewed at a tilting angle of 60. Storing it in the
        /// BaseMap-typed field requires TiltingMap to derive from BaseMap.
        /// </summary>
        private void TestTiltingMap()
        {
            // initialize TiltingMap component
            TiltingMap mTiltingMap = new TiltingMap(appId, token);

            // set parameters for the map
            GeoPoint centerLocation = new GeoPoint();
            centerLocation.Longitude = 116.3977;
            centerLocation.Latitude = 39.903;
            mTiltingMap.SetCenter(centerLocation);
            mTiltingMap.SetTiltingAngle(60);
            
            // add EventHandler for baseMap
            mTiltingMap.DownloadMapImageCompleted += baseMap_DownloadMapImageCompleted;
            Rect mapSize = new Rect();
            mapSize.Width = img.Width;
            mapSize.Height = img.Height;
            mTiltingMap.SetMapSize(mapSize);

            // map image is retrieved from HERE Map CI Web Service here
            // note that no changes to the map will take place without 
            // calling Refresh() again

            mTiltingMap.Refresh();

            // The completion handler reads baseMap, so this assignment has to be in place by the
            // time the download completes.
            baseMap = mTiltingMap;
        }

        private void TestAddressMap()
        {
            // initialize addressMap component
            AddressMap mAddressMap = new AddressMap(appId, token);

            //set address info for the map
            PlaceInfo placeInfo = new PlaceInfo();
            // The map is located from address parts alone; no coordinates are given.
            placeInfo.CountryName = "germany";
            placeInfo.CityName = "leipzig";
            placeInfo.StreetName = "markt";
            placeInfo.HouseNumber = "9";
            placeInfo.ZipCode = "04109";
            mAddressMap.SetPlaceInfo(placeInfo);
            mAddressMap.SetInfoBoxPosition(InfoBoxPosition.Center);
            Rect mapSize = new Rect();
            mapSize.Width = img.Width;
            mapSize.Height = img.Height;
            mAddressMap.SetMapSize(mapSize);
            
            // add EventHandler for baseMap
            mAddressMap.DownloadMapImageCompleted += baseMap_DownloadMapImageCompleted;
    
            // map image is retrieved from HERE Map CI Web Service here
            // note that no changes to the map will take place without 
            // calling Refresh() again
            mAddressMap.Refresh();

            baseMap = mAddressMap;
        }

        private void TestPOIMap()
        {
            // initialize POIMap component
            POIMap mPOIMap = new POIMap(appId, token);

            // Builds three markers on almost the same meridian, at latitudes 39.9, 39.913 and
            // 39.923, so they are 0.013 and then 0.010 degrees apart. The same GeoPoint variable
            // is reused, but each Add gets a fresh object.
            List<GeoPoint> poiList = new List<GeoPoint>();
            GeoPoint point = null;

            // POI 1
            point = new GeoPoint();
            point.Longitude = 116.398;
            point.Latitude = 39.9;
            poiList.Add(point);

            // POI 2
            point = new GeoPoint();
            point.Longitude = 116.3977;
            point.Latitude = 39.913;
            poiList.Add(point);

            // POI 3
            point = new GeoPoint();
            point.Longitude = 116.3977;
            point.Latitude = 39.923;
            poiList.Add(point);

            // set geographical positions for POIs
            mPOIMap.MarkPOIs(poiList);
            mPOIMap.SetMergedOverlappingMarker(true);
            Rect mapSize = new Rect();
            mapSize.Width = img.Width;
            mapSize.Height = img.Height;
            mPOIMap.SetMapSize(mapSize);
                
            // add EventHandler for baseMap
            mPOIMap.DownloadMapImageCompleted += baseMap_DownloadMapImageCompleted;

            // map image is retrieved from HERE Map CI Web Service here
            // note that no changes to the map will take place without 
            // calling Refresh() again
            mPOIMap.Refresh();

            baseMap = mPOIMap;
        }

        /// <summary>
        /// Builds two routes, each from a flat number array that setRouteInfo reads in pairs. The
        /// first array has 4 numbers, giving 2 points; the second has 12, giving 6 points. Each
        /// route's marker array repeats the first and last pair of its route array.
        /// </summary>
        private void RouteMap()
        {
            double[] routePointGeoList1 = {52.5338, 13.2966, 52.538361, 13.325329};
            double[] routePointGeoList2 = {52.540867, 13.262444, 52.536691,13.264561,52.529172, 13.268337,52.528337,13.273144,52.52583, 13.27898, 52.518728, 13.279667};

            double[] markerGeoList1 = {52.5338, 13.2966, 52.538361, 13.325329};
            double[] markerGeoList2 = {52.540867, 13.262444, 52.518728, 13.279667};

            // Both lines use alpha 68 of 255 with pure blue, so they draw partly transparent. They
            // differ only in width, 6 versus 3.
            Color lineColor1 = Color.FromArgb(68, 0, 0, 255);
            uint linewidth1 = 6;
            Color lineColor2 = Color.FromArgb(68, 0, 0, 255);
            uint linewidth2 = 3;
            
            // initialize RouteMap component
            RouteMap mRouteMap = new RouteMap(appId, token);

            RouteInfo route1 = new RouteInfo();
            setRouteInfo(route1, routePointGeoList1, markerGeoList1, lineColor1, linewidth1);
            mRouteMap.AddRoute(route1);

            RouteInfo route2 = new RouteInfo();
            setRouteInfo(route2, routePointGeoList2, markerGeoList2, lineColor2, linewidth2);
            mRouteMap.AddRoute(route2);

            // set geographical positions for routes
            Rect mapSize = new Rect();
            mapSize.Width = img.Width;
            mapSize.Height = img.Height;
            mRouteMap.SetMapSize(mapSize);
            
            // add EventHandler for baseMap
            mRouteMap.DownloadMapImageCompleted += baseMap_DownloadMapImageCompleted;

            // map image is retrieved from HERE Map CI Web Service here
            // note that no changes to the map will take place without 
            // calling Refresh() again
            mRouteMap.Refresh();

            baseMap = mRouteMap;
        }

        /// <summary>
        /// Copies flat coordinate arrays into the route, turning each pair of numbers into one
        /// GeoPoint: element i goes to Latitude and i + 1 to Longitude. For example, {52.5338,
        /// 13.2966} gives Latitude 52.5338 and Longitude 13.2966. Colour and width are set last.
        /// </summary>
        private void setRouteInfo(RouteInfo route, double[] r0, double[] m0, Color lc0, uint lw0)
        {
            GeoPoint point;
            // Both arrays must have even length; with an odd length, i + 1 runs past the end and
            // throws IndexOutOfRangeException on the last pass. Points are appended to the lists
            // the route already holds, so calling this twice on one route doubles them.
            for (int i = 0; i < r0.Length; i += 2)
            {
                point = new GeoPoint();
                point.Latitude = r0[i];
                point.Longitude = r0[i + 1];
                route.RoutePointList.Add(point);
            }

            for (int i = 0; i < m0.Length; i += 2)
            {
                point = new GeoPoint();
                point.Latitude = m0[i];
                point.Longitude = m0[i + 1];
                route.RouteMarkerList.Add(point);
            }
            route.RouteColor = lc0;
            route.RouteWidth = lw0;
        }

        /// <summary>
        /// All map kinds share this handler, and an empty error string means success. The image
        /// comes from the baseMap field because the event passes only the error text.
        /// </summary>
        private void baseMap_DownloadMapImageCompleted(string error)
        {
            // Any other value, including whitespace or null, counts as a failure and is shown as
            // is, and the current image is left in place.
            if (error != string.Empty)
            {
                MessageBox.Show(error);
                return;
            }

            // get downloaded map image
            BitmapImage mapImage = baseMap.GetMapImage(); 
            // A map built after the one that finished has no image yet; its own completion shows it.
            if (mapImage == null)
                return;
            // Replacing Source swaps out whatever map the control showed before.
            img.Source = mapImage;
        }

        private void routeMapButton_Click(object sender, RoutedEventArgs e)
        {
            RouteMap();
        }
    }
}

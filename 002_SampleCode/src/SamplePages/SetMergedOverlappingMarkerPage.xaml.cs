/*
 * On each refresh, marks five culture-specific points on the map, applies the check box as the
 * merge setting for overlapping markers, sets the app ID and token and redraws. The zoom level is
 * fixed at 10 when the page is built, so the points are shown close together.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace SampleCode
{
    public partial class SetMergedOverlappingMarkerPage : PhoneApplicationPage
    {
        public SetMergedOverlappingMarkerPage()
        {
            InitializeComponent();
            // Set once here; a refresh does not reset the zoom.
            nokiaMapControl1.SetZoomLevel(10);
        }


        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            // The points are marked again on every click, before the merge flag is applied.
            InitDataByCulture();
            // A null (indeterminate) check box is treated as unchecked.
            if (true == checkBox1.IsChecked)
            {
                nokiaMapControl1.SetMergedOverlappingMarker(true);
            }
            else
            {
                nokiaMapControl1.SetMergedOverlappingMarker(false);
            
            }
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.Refresh();
        }

        /// <summary>
        /// Builds the point list for the current culture. The first and last points are identical,
        /// for example 13.3848 / 52.534 twice under en-US and de-DE, so at least one pair overlaps
        /// exactly. The others sit 0.01 to 0.05 degrees away; for example, the second point is 0.01
        /// lower in longitude and 0.01 higher in latitude than the first.
        /// </summary>
        private void InitDataByCulture()
        {
            List<NokiaMapSDK.GeoPoint> geoPointList = new List<NokiaMapSDK.GeoPoint>();
            if ("en-US" == (System.Windows.Application.Current as App).CultureName)
            {
                NokiaMapSDK.GeoPoint geoPoint = new NokiaMapSDK.GeoPoint();
                geoPoint.Longitude = 13.3848;
                geoPoint.Latitude = 52.534;
                geoPointList.Add(geoPoint);

                NokiaMapSDK.GeoPoint geoPoint1 = new NokiaMapSDK.GeoPoint();
                geoPoint1.Longitude = 13.3748;
                geoPoint1.Latitude = 52.544;
                geoPointList.Add(geoPoint1);

                NokiaMapSDK.GeoPoint geoPoint2 = new NokiaMapSDK.GeoPoint();
                geoPoint2.Longitude = 13.3948;
                geoPoint2.Latitude = 52.554;
                geoPointList.Add(geoPoint2);

                NokiaMapSDK.GeoPoint geoPoint3 = new NokiaMapSDK.GeoPoint();
                geoPoint3.Longitude = 13.4348;
                geoPoint3.Latitude = 52.584;
                geoPointList.Add(geoPoint3);

                NokiaMapSDK.GeoPoint geoPoint4 = new NokiaMapSDK.GeoPoint();
                geoPoint4.Longitude = 13.3848;
                geoPoint4.Latitude = 52.534;
                geoPointList.Add(geoPoint4);
            }
            else if ("de-DE" == (System.Windows.Application.Current as App).CultureName)
            {
                NokiaMapSDK.GeoPoint geoPoint = new NokiaMapSDK.GeoPoint();
                geoPoint.Longitude = 13.3848;
                geoPoint.Latitude = 52.534;
                geoPointList.Add(geoPoint);

                NokiaMapSDK.GeoPoint geoPoint1 = new NokiaMapSDK.GeoPoint();
                geoPoint1.Longitude = 13.3748;
                geoPoint1.Latitude = 52.544;
                geoPointList.Add(geoPoint1);

                NokiaMapSDK.GeoPoint geoPoint2 = new NokiaMapSDK.GeoPoint();
                geoPoint2.Longitude = 13.3948;
                geoPoint2.Latitude = 52.554;
                geoPointList.Add(geoPoint2);

                NokiaMapSDK.GeoPoint geoPoint3 = new NokiaMapSDK.GeoPoint();
                geoPoint3.Longitude = 13.4348;
                geoPoint3.Latitude = 52.584;
                geoPointList.Add(geoPoint3);

                NokiaMapSDK.GeoPoint geoPoint4 = new NokiaMapSDK.GeoPoint();
                geoPoint4.Longitude = 13.3848;
                geoPoint4.Latitude = 52.534;
                geoPointList.Add(geoPoint4);
            }
            else if ("zh-CN" == (System.Windows.Application.Current as App).CultureName)
            {
                NokiaMapSDK.GeoPoint geoPoint = new NokiaMapSDK.GeoPoint();
                geoPoint.Longitude = 116.3977;
                geoPoint.Latitude = 39.903;
                geoPointList.Add(geoPoint);

                NokiaMapSDK.GeoPoint geoPoint1 = new NokiaMapSDK.GeoPoint();
                geoPoint1.Longitude = 116.3877;
                geoPoint1.Latitude = 39.913;
                geoPointList.Add(geoPoint1);

                NokiaMapSDK.GeoPoint geoPoint2 = new NokiaMapSDK.GeoPoint();
                geoPoint2.Longitude = 116.4077;
                geoPoint2.Latitude = 39.923;
                geoPointList.Add(geoPoint2);

                NokiaMapSDK.GeoPoint geoPoint3 = new NokiaMapSDK.GeoPoint();
                geoPoint3.Longitude = 116.4377;
                geoPoint3.Latitude = 39.953;
                geoPointList.Add(geoPoint3);

                NokiaMapSDK.GeoPoint geoPoint4 = new NokiaMapSDK.GeoPoint();
                geoPoint4.Longitude = 116.3977;
                geoPoint4.Latitude = 39.903;
                geoPointList.Add(geoPoint4);
            }
            // For a culture not listed above, the list is empty and MarkPOIs receives no points.
            nokiaMapControl1.MarkPOIs(geoPointList);
        }
    }
}

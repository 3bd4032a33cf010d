/*
 * Edits the line points of the route that App.route holds when the page is created. The
 * constructor seeds rows of sample points chosen by culture. The rest hands the row list and the
 * route's point list to SampleCodeCommon: on load, when a row is added, and on OK. Cancel only
 * goes back.
 */
using System.Windows;
using Microsoft.Phone.Controls;
using NokiaMapSDK;

namespace SampleCode.SamplePages
{
    /// <summary>AddMarkerPointPage's twin for the points of the active route's line.</summary>
    public partial class AddRoutePointPage : PhoneApplicationPage
    {
        /// <summary>
        /// Read once, at construction, so App.route must be set before this page is navigated to;
        /// if it is null, LayoutRoot_Loaded throws NullReferenceException.
        /// </summary>
        RouteInfo activeRoute = (Application.Current as App).route;

        public AddRoutePointPage()
        {
            InitializeComponent();
            InitalRoutePointByCulture();
        }

        private void InitalRoutePointByCulture()
        {
            // Values alternate longitude, latitude, and the loop steps by two, so the array length
            // must be even. en-US and de-DE give four points, zh-CN three, and any other culture
            // none.
            double[] routePoint = { };
            if ("en-US" == (Application.Current as App).CultureName || "de-DE" == (Application.Current as App).CultureName)
            {
                routePoint = new double[] { 13.262444, 52.540867, 13.264561, 52.536691, 13.268337, 52.529172, 13.279667, 52.518728 };
            }
            else if ("zh-CN" == (Application.Current as App).CultureName)
            {
                routePoint = new double[] { 116.3977, 39.903, 116.3987, 39.908, 116.3967, 39.913 };
            }
            for (int i = 0; i < routePoint.Length; i += 2)
            {
                NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
                // ToString uses the current culture, so under de-DE 13.262444 becomes the text
                // 13,262444.
                notifyGeoPoint.Longitude = routePoint[i].ToString();
                notifyGeoPoint.Latitude = routePoint[i + 1].ToString();
                this.routePointList.Items.Add(notifyGeoPoint);
            }
        }

        private void addRoutePoint_Click(object sender, RoutedEventArgs e)
        {
            SampleCodeCommon.AddNextPoint(this.routePointList);
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            SampleCodeCommon.GeoPointListToItemGeoList(activeRoute.RoutePointList, this.routePointList);
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.GoBack();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            SampleCodeCommon.SavePointList(this.routePointList, activeRoute.RoutePointList, this.NavigationService);
        }
    }
}

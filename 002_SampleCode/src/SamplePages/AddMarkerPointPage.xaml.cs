/*
 * Lets the user edit the marker points of the route held by App. The list box starts with
 * culture-dependent sample points, and the route's current markers are appended when the page
 * loads. OK hands the whole list to SampleCodeCommon.SavePointList, which checks it, appends it to
 * RouteMarkerList and goes back. Cancel goes back without touching the route.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using NokiaMapSDK;

namespace SampleCode.SamplePages
{
    public partial class AddMarkerPointPage : PhoneApplicationPage
    {
        /// <summary>
        /// Read from App when the page is created. RouteMarkerList is a List, so points saved
        /// through it land in the list that App's route holds.
        /// </summary>
        RouteInfo activeRoute = (Application.Current as App).route;

        public AddMarkerPointPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates routePointList.
            InitalMarkerByCulture();
        }

        private void InitalMarkerByCulture()
        {
            if ("en-US" == (Application.Current as App).CultureName)
            {
                // A flat array of longitude, latitude pairs; stepping by 2 gives two points,
                // (13.262444, 52.540867) and (13.279667, 52.518728).
                double[] middlePoint = { 13.262444, 52.540867, 13.279667, 52.518728 };
                for (int i = 0; i < middlePoint.Length; i += 2)
                {
                    NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
                    notifyGeoPoint.Longitude = middlePoint[i].ToString();
                    notifyGeoPoint.Latitude = middlePoint[i + 1].ToString();
                    this.routePointList.Items.Add(notifyGeoPoint);
                }
            }
            else if ("de-DE" == (Application.Current as App).CultureName)
            {
                // Same values as en-US. A culture other than the three adds no points.
                double[] middlePoint = { 13.262444, 52.540867, 13.279667, 52.518728 };
                for (int i = 0; i < middlePoint.Length; i += 2)
                {
                    NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
                    notifyGeoPoint.Longitude = middlePoint[i].ToString();
                    notifyGeoPoint.Latitude = middlePoint[i + 1].ToString();
                    this.routePointList.Items.Add(notifyGeoPoint);
                }
            }
            else if ("zh-CN" == (Application.Current as App).CultureName)
            {
                double[] middlePoint = { 116.3977, 39.903, 116.3967, 39.913 };
                for (int i = 0; i < middlePoint.Length; i += 2)
                {
                    NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
                    notifyGeoPoint.Longitude = middlePoint[i].ToString();
                    notifyGeoPoint.Latitude = middlePoint[i + 1].ToString();
                    this.routePointList.Items.Add(notifyGeoPoint);
                }
            }
        }

        private void addMarkerPoint_Click(object sender, RoutedEventArgs e)
        {
            // Extends from the last item, so this throws when the list is empty.
            SampleCodeCommon.AddNextPoint(this.routePointList);
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs after the constructor, so the route's existing markers appear after the culture
            // sample points.
            SampleCodeCommon.GeoPointListToItemGeoList(activeRoute.RouteMarkerList, this.routePointList);
        }
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.GoBack();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            // When all points are valid, every item in the list is appended to RouteMarkerList,
            // including those loaded from it on Loaded.
            SampleCodeCommon.SavePointList(this.routePointList, activeRoute.RouteMarkerList, this.NavigationService);
        }
    }
}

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
        RouteInfo activeRoute = (Application.Current as App).route;

        public AddMarkerPointPage()
        {
            InitializeComponent();
            InitalMarkerByCulture();
        }

        private void InitalMarkerByCulture()
        {
            if ("en-US" == (Application.Current as App).CultureName)
            {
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
            NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
            NotifyGeoPoint lastNotifyGeoPoint = this.routePointList.Items[this.routePointList.Items.Count - 1] as NotifyGeoPoint;
            notifyGeoPoint.Longitude = (Convert.ToDouble(lastNotifyGeoPoint.Longitude) + 0.02).ToString();
            notifyGeoPoint.Latitude = (Convert.ToDouble(lastNotifyGeoPoint.Latitude) + 0.02).ToString();
            this.routePointList.Items.Add(notifyGeoPoint);
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            SampleCodeCommon.GeoPointListToItemGeoList(activeRoute.RouteMarkerList, this.routePointList);
        }
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.GoBack();
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            if (!IsPointListValid())
            {
                MessageBoxResult mbr = MessageBox.Show("输入的坐标有不符合规范的，离开将不会增加到路线中。请确认是否离开？", "警告", MessageBoxButton.OKCancel);
                if (MessageBoxResult.OK == mbr)
                {
                    this.NavigationService.GoBack();
                }
                else
                {
                    return;
                }
            }
            else
            {
                SampleCodeCommon.ItemGeoListToGeoPointList(this.routePointList, activeRoute.RouteMarkerList);
                this.NavigationService.GoBack();
            }
        }

        private Boolean IsPointListValid()
        {
            foreach (NotifyGeoPoint notifyGeoPoint in this.routePointList.Items)
            {
                if (notifyGeoPoint.Longitude == null || notifyGeoPoint.Longitude.Equals("") || notifyGeoPoint.Latitude == null || notifyGeoPoint.Latitude.Equals(""))
                {
                    return false;
                }
                double parsedValue;
                if (!Double.TryParse(notifyGeoPoint.Longitude, out parsedValue) || !Double.TryParse(notifyGeoPoint.Latitude, out parsedValue))
                {
                    return false;
                }
                if ((-180 > Convert.ToDouble(notifyGeoPoint.Longitude) || 180 < Convert.ToDouble(notifyGeoPoint.Longitude))
                    || (-90 > Convert.ToDouble(notifyGeoPoint.Latitude) || 90 < Convert.ToDouble(notifyGeoPoint.Latitude)))
                {
                    return false;
                }
            }
            return true;
        }
    }
}

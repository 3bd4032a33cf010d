/*
 * Converts map points between the SDK's GeoPoint and the NotifyGeoPoint items held in list boxes,
 * whose coordinates are strings. It also supplies the steps the sample pages share to seed,
 * extend, check and save those lists. AddMarkerPointPage fills a ListBox from a route list and
 * lets the user add points with AddNextPoint. It then calls SavePointList, which runs
 * IsPointListValid before copying the items back and going to the previous page. Starting
 * coordinates depend on the culture name held by App.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using NokiaMapSDK;

namespace SampleCode
{
    public class SampleCodeCommon
    {
         public static void ItemGeoListToGeoPointList(ListBox listBoxControl, List<GeoPoint> geoPointList)
        {
            // foreach casts every item to NotifyGeoPoint, so an item of any other type throws
            // InvalidCastException. Points are appended; geoPointList is not cleared first.
            foreach (NotifyGeoPoint notifyGeoPoint in listBoxControl.Items)
            {
                GeoPoint gp = new GeoPoint();
                // Parses with the current culture, the same culture that ToString uses in
                // GeoPointListToItemGeoList, so points written there read back the same way.
                gp.Longitude = Convert.ToDouble(notifyGeoPoint.Longitude);
                gp.Latitude = Convert.ToDouble(notifyGeoPoint.Latitude);
                geoPointList.Add(gp);
            }
        }

        public static void GeoPointListToItemGeoList(List<GeoPoint> geoPointList, ListBox listBoxControl)
        {
            foreach (GeoPoint gp in geoPointList)
            {
                NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
                notifyGeoPoint.Longitude = gp.Longitude.ToString();
                notifyGeoPoint.Latitude = gp.Latitude.ToString();
                listBoxControl.Items.Add(notifyGeoPoint);
            }
        }

        /// <summary>Fills a longitude and a latitude box with the point that the sample pages start from.</summary>
        public static void InitalPointByCulture(TextBox longitudeTextBox, TextBox latitudeTextBox)
        {
            // CultureName comes from the running App instance. A culture other than the three
            // checked leaves both boxes as they were.
            string cultureName = (Application.Current as App).CultureName;
            if ("en-US" == cultureName || "de-DE" == cultureName)
            {
                longitudeTextBox.Text = "13.3848";
                latitudeTextBox.Text = "52.528";
            }
            else if ("zh-CN" == cultureName)
            {
                longitudeTextBox.Text = "116.3977";
                latitudeTextBox.Text = "39.903";
            }
        }

        public static GeoPoint TextToGeoPoint(TextBox longitudeTextBox, TextBox latitudeTextBox)
        {
            GeoPoint gp = new GeoPoint();
            gp.Longitude = Convert.ToDouble(longitudeTextBox.Text, CultureInfo.InvariantCulture);
            gp.Latitude = Convert.ToDouble(latitudeTextBox.Text, CultureInfo.InvariantCulture);
            return gp;
        }

        /// <summary>Adds a point 0.02 degree north-east of the last one.</summary>
        public static void AddNextPoint(ListBox listBoxControl)
        {
            NotifyGeoPoint notifyGeoPoint = new NotifyGeoPoint();
            // Reads the last item, so an empty list gives index -1 and throws. Example: a last
            // point of 13.262444, 52.540867 yields about 13.282444, 52.560867.
            NotifyGeoPoint lastNotifyGeoPoint = listBoxControl.Items[listBoxControl.Items.Count - 1] as NotifyGeoPoint;
            notifyGeoPoint.Longitude = (Convert.ToDouble(lastNotifyGeoPoint.Longitude) + 0.02).ToString();
            notifyGeoPoint.Latitude = (Convert.ToDouble(lastNotifyGeoPoint.Latitude) + 0.02).ToString();
            listBoxControl.Items.Add(notifyGeoPoint);
        }

        /// <summary>
        /// Adds the list's points to geoPointList and goes back; where one of them is not a valid
        /// point, warns first and adds none.
        /// </summary>
        public static void SavePointList(ListBox listBoxControl, List<GeoPoint> geoPointList, NavigationService navigationService)
        {
            if (!IsPointListValid(listBoxControl))
            {
                // The warning says the invalid coordinates will not be added to the route and asks
                // whether to leave anyway. OK goes back with geoPointList unchanged; Cancel keeps
                // the user on the page.
                MessageBoxResult mbr = MessageBox.Show("输入的坐标有不符合规范的，离开将不会增加到路线中。请确认是否离开？", "警告", MessageBoxButton.OKCancel);
                if (MessageBoxResult.OK == mbr)
                {
                    navigationService.GoBack();
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Only this branch copies the points, and it does so before leaving the page.
                ItemGeoListToGeoPointList(listBoxControl, geoPointList);
                navigationService.GoBack();
            }
        }

        public static Boolean IsPointListValid(ListBox listBoxControl)
        {
            // An empty list passes. The first item that fails ends the check with false.
            foreach (NotifyGeoPoint notifyGeoPoint in listBoxControl.Items)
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
                // Bounds are inclusive: longitude 180 and latitude -90 pass, while longitude 180.5
                // or latitude 90.1 fail.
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

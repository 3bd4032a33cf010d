using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NokiaMapSDK;

namespace SampleCode
{
    public class SampleCodeCommon
    {
         public static void ItemGeoListToGeoPointList(ListBox listBoxControl, List<GeoPoint> geoPointList)
        {
            foreach (NotifyGeoPoint notifyGeoPoint in listBoxControl.Items)
            {
                GeoPoint gp = new GeoPoint();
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

    }
}

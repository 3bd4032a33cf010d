/*
 * Checks that the entered radius is a whole number, places the marker at a fixed point, and
 * applies the radius before redrawing the map.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace SampleCode
{
    public partial class SetUncertainAreaRadius : PhoneApplicationPage
    {
        public SetUncertainAreaRadius()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            int radius;
            // The regex requires digits only after trimming, so empty text and "-5" are rejected;
            // "99999999999" passes the regex but overflows int, so TryParse fails and that input
            // is rejected too.
            if (false == Regex.IsMatch(textBox1.Text.Trim(), @"^[0-9]+$") || false == int.TryParse(textBox1.Text, out radius))
            {
                MessageBox.Show("请输入数字! ");
                return;
            }
            // The marker is placed at a fixed position before the radius is set.
            NokiaMapSDK.GeoPoint geoPoint= new NokiaMapSDK.GeoPoint();
            geoPoint.Longitude = 116.2977;
            geoPoint.Latitude = 39.853;
            nokiaMapControl1.SetMarkerPosition(geoPoint); 
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(),DefaultSettings.GetToken());
            nokiaMapControl1.SetUncertainAreaRadius(radius);
            nokiaMapControl1.Refresh();
        }
    }
}

/*
 * Fills two text boxes with a longitude and latitude that depend on the app culture, then on
 * refresh parses them into a GeoPoint, sets it as the marker position and redraws the map.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace SampleCode
{
    public partial class SetMarkerPositionPage : PhoneApplicationPage
    {
        public SetMarkerPositionPage()
        {
            InitializeComponent();
            InitalElementByCulture();
        }

        /// <summary>
        /// en-US and de-DE get the same values; any other culture leaves the boxes with their XAML
        /// text.
        /// </summary>
        private void InitalElementByCulture()
        {
            if ("en-US" == (System.Windows.Application.Current as App).CultureName)
            {
                textBox1.Text = "13.3848";
                textBox2.Text = "52.528";
            }
            else if ("de-DE" == (System.Windows.Application.Current as App).CultureName)
            {
                textBox1.Text = "13.3848";
                textBox2.Text = "52.528";
            }
            else if ("zh-CN" == (System.Windows.Application.Current as App).CultureName)
            {
                textBox1.Text = "116.398";
                textBox2.Text = "39.9";
            }
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            NokiaMapSDK.GeoPoint geoPoint = new NokiaMapSDK.GeoPoint();
            // Parsing with the invariant culture means a dot is the decimal separator even under
            // de-DE, so "13.3848" reads as 13.3848 rather than failing; text that does not parse
            // throws here, since nothing catches it.
            geoPoint.Longitude = Convert.ToDouble(textBox1.Text, CultureInfo.InvariantCulture);
            geoPoint.Latitude = Convert.ToDouble(textBox2.Text, CultureInfo.InvariantCulture);
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetMarkerPosition(geoPoint);
            nokiaMapControl1.Refresh();
        }
    }
}

/*
 * Sends center, zoom level, map type and a marker in one request. textBox1 and textBox2 give the
 * center and textBox4 and textBox5 the marker, both seeded by culture. The picker's index is cast
 * to MapType, so item 4 gives SATELLITE, sent as t=4.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;
using NokiaMapSDK;

namespace SampleCode
{
    public partial class AdvanceDemoPage : PhoneApplicationPage
    {
        public AdvanceDemoPage()
        {
            InitializeComponent();
            SampleCodeCommon.InitalPointByCulture(textBox1, textBox2);
            SampleCodeCommon.InitalPointByCulture(textBox4, textBox5);
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetCenter(SampleCodeCommon.TextToGeoPoint(textBox1, textBox2));
            nokiaMapControl1.SetZoomLevel(Convert.ToInt32(textBox3.Text));
            nokiaMapControl1.SetMapType((MapType)listPicker1.SelectedIndex);
            nokiaMapControl1.SetMarkerPosition(SampleCodeCommon.TextToGeoPoint(textBox4, textBox5));
            nokiaMapControl1.Refresh();
        }
    }
}

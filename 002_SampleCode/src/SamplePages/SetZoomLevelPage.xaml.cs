/*
 * Refresh sends only the typed zoom level. Empty or non-integer text makes Convert.ToInt32 throw
 * FormatException before any request is made.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace SampleCode
{
    public partial class SetZoomLevelPage : PhoneApplicationPage
    {
        public SetZoomLevelPage()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetZoomLevel(Convert.ToInt32(textBox1.Text));
            nokiaMapControl1.Refresh();
        }
    }
}

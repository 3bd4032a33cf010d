/*
 * Seeds the two coordinate boxes by culture. Refresh sends the typed point as the map's center
 * alone, with no zoom level or radius.
 */
using System.Windows;
using Microsoft.Phone.Controls;

namespace SampleCode
{
    public partial class SetCenterPage : PhoneApplicationPage
    {
        public SetCenterPage()
        {
            InitializeComponent();
            SampleCodeCommon.InitalPointByCulture(textBox1, textBox2);
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetCenter(SampleCodeCommon.TextToGeoPoint(textBox1, textBox2));
            nokiaMapControl1.Refresh();
        }
    }
}

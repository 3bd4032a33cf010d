/*
 * Maps the list picker's selected index to a MapType, sets the app ID and token, applies the type
 * and refreshes the map.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using NokiaMapSDK;

namespace SampleCode
{
    public partial class SetMapTypePage : PhoneApplicationPage
    {
        /// <summary>
        /// Kept between clicks, so it holds the last applied type and starts as REAL.
        /// </summary>
        private MapType mapType = MapType.REAL;

        public SetMapTypePage()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            // Indexes 0 to 5 follow the picker's item order; any other index, such as -1 with
            // nothing selected, leaves the previous type unchanged.
            switch (listPicker1.SelectedIndex)
            {
                case 0:
                    mapType = MapType.REAL;
                    break;
                case 1:
                    mapType = MapType.MAP_TILE;
                    break;
                case 2:
                    mapType = MapType.COLORFUL_TRAFFIC;
                    break;
                case 3:
                    mapType = MapType.BLACKWHITE_TRAFFIC;
                    break;
                case 4:
                    mapType = MapType.SATELLITE;
                    break;
                case 5:
                    mapType = MapType.MIX;
                    break;
            }

            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetMapType(mapType);
            nokiaMapControl1.Refresh();
        }
    }
}

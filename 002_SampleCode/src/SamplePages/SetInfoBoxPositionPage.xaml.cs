/*
 * Refresh fills a PlaceInfo with a Chinese address on zh-CN phones and a German one elsewhere, so
 * the control builds an AddressMap located by address. Only there is the info box position, the
 * picker's index cast to InfoBoxPosition, sent.
 */
using System.Windows;
using Microsoft.Phone.Controls;
using NokiaMapSDK;

namespace SampleCode
{
    public partial class SetInfoBoxPositionPage : PhoneApplicationPage
    {
        public SetInfoBoxPositionPage()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            PlaceInfo placeInfoData = new PlaceInfo();
            if ("zh-CN" == (Application.Current as App).CultureName)
            {
                placeInfoData.CountryName = "中国";
                placeInfoData.CityName = "北京";
                placeInfoData.StreetName = "丹棱街";
                placeInfoData.HouseNumber = "9";
                placeInfoData.ZipCode = "100080";
            }
            else
            {
                placeInfoData.CountryName = "germany";
                placeInfoData.CityName = "leipzig";
                placeInfoData.StreetName = "markt";
                placeInfoData.HouseNumber = "9";
                // The zip code is text, so its leading zero is sent as typed.
                placeInfoData.ZipCode = "04109";
            }
            nokiaMapControl1.SetPlaceInfo(placeInfoData);
            nokiaMapControl1.SetInfoBoxPosition((InfoBoxPosition)listPicker1.SelectedIndex);
            nokiaMapControl1.Refresh();
        }
    }
}

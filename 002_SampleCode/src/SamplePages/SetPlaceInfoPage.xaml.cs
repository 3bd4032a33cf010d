/*
 * Fills five text boxes with a culture-specific country, city, street, house number and zip code,
 * then on refresh copies them into a PlaceInfo, sets the app ID and token, passes the place to the
 * map control and redraws.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace SampleCode
{
    public partial class SetPlaceInfoPage : PhoneApplicationPage
    {
        public SetPlaceInfoPage()
        {
            InitializeComponent();
            InitializeElementByCulture();
        }

        /// <summary>
        /// en-US and de-DE get the same address; any other culture than these three leaves the
        /// boxes with their XAML text.
        /// </summary>
        private void InitializeElementByCulture()
        {
            if ("en-US" == (System.Windows.Application.Current as App).CultureName)
            {
                textBox1.Text = "germany";
                textBox2.Text = "leipzig";
                textBox3.Text = "markt";
                textBox4.Text = "9";
                // The zip code is kept as text, so the leading zero in "04109" survives.
                textBox5.Text = "04109";
            }
            else if ("de-DE" == (System.Windows.Application.Current as App).CultureName)
            {
                textBox1.Text = "germany";
                textBox2.Text = "leipzig";
                textBox3.Text = "markt";
                textBox4.Text = "9";
                textBox5.Text = "04109";
            }
            else if ("zh-CN" == (System.Windows.Application.Current as App).CultureName)
            {
                textBox1.Text = "中国";
                textBox2.Text = "北京";
                textBox3.Text = "丹棱街";
                textBox4.Text = "9";
                textBox5.Text = "100080";
            }
        
        
        }

        /// <summary>
        /// The five boxes are copied as raw strings without checks, so empty fields are passed on
        /// as they are.
        /// </summary>
        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            NokiaMapSDK.PlaceInfo placeInfoData = new NokiaMapSDK.PlaceInfo();
            placeInfoData.CountryName = textBox1.Text;
            placeInfoData.CityName = textBox2.Text;
            placeInfoData.StreetName = textBox3.Text;
            placeInfoData.HouseNumber = textBox4.Text;
            placeInfoData.ZipCode = textBox5.Text;

            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetPlaceInfo(placeInfoData);
            nokiaMapControl1.Refresh();
        }
    }
}

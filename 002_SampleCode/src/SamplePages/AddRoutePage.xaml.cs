/*
 * Collects the settings for one new route and appends it to the application's route list. The
 * constructor creates an empty RouteInfo and stores it in App.route, where the point and marker
 * pages opened from here can reach it. OK parses the width and two RGB colours from text boxes,
 * adds the route to the list, clears App.route and navigates back. OK is enabled only while the
 * route holds at least one point, checked when the layout root loads.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.IO.IsolatedStorage;
using NokiaMapSDK;

namespace SampleCode.SamplePages
{
    public partial class AddRoutePage : PhoneApplicationPage
    {
        private IsolatedStorageSettings settings = IsolatedStorageSettings.ApplicationSettings;
        /// <summary>
        /// Captured once when the page is built; okButton_Click appends the finished route to this
        /// list.
        /// </summary>
        private List<RouteInfo> routeListData = (System.Windows.Application.Current as App).RouteListData;
        private RouteInfo routeInfoData = new RouteInfo();

        public AddRoutePage()
        {
            (System.Windows.Application.Current as App).route = routeInfoData;
            InitializeComponent();
        }

        private void addRoute_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/SamplePages/AddRoutePointPage.xaml",UriKind.Relative));
        }

        private void addMarkers_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/SamplePages/AddMarkerPointPage.xaml", UriKind.Relative));
        }

        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Empty or non-numeric text throws FormatException, and a negative width or a
                // colour part such as "256" throws OverflowException; both are caught below.
                routeInfoData.RouteWidth = Convert.ToUInt32(routeWidthTextBox.Text);
                // Color is a struct, so each channel is changed on a local copy that is only
                // written back to the route once all three channels have parsed.
                Color color = routeInfoData.RouteColor;
                color.R = Convert.ToByte(routeColorRedTextBox.Text);
                color.G = Convert.ToByte(routeColorGreenTextBox.Text);
                color.B = Convert.ToByte(routeColorBlueTextBox.Text);
                color.A = 255;
                routeInfoData.RouteColor = color;
                Color shadowcolor = routeInfoData.RouteShadowColor;
                shadowcolor.R = Convert.ToByte(shadowColorRedTextBox.Text);
                shadowcolor.G = Convert.ToByte(shadowColorGreenTextBox.Text);
                shadowcolor.B = Convert.ToByte(shadowColorBlueTextBox.Text);
                shadowcolor.A = 255;
                routeInfoData.RouteShadowColor = shadowcolor;
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                // The route is not added and the page stays open, but a width parsed before a
                // failing colour has already been stored.
                MessageBox.Show(ex.Message);
                return;
            }

            routeListData.Add(routeInfoData);
            (System.Windows.Application.Current as App).route = null; 
            NavigationService.GoBack();
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // A route with no points cannot be confirmed, so OK stays disabled until a point is
            // added.
            if(routeInfoData.RoutePointList.Count>0)
            {
                okButton.IsEnabled=true;
            }
            else
            {
                okButton.IsEnabled = false;
            }
        
        }
    }
}

/*
 * Lists and draws the routes in App.RouteListData. AddRoutePage adds to that same list, and
 * refresh hands the list itself to the control, which reads it at each Refresh.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace SampleCode.SamplePages
{
    public partial class RoutePage : PhoneApplicationPage
    {
        public RoutePage()
        {
            InitializeComponent();
        }

        private void LayoutRoot_Loaded(object sender, RoutedEventArgs e)
        {
            // Set anew, so that the list shows the routes added since.
            listBox1.ItemsSource = null;
            listBox1.ItemsSource = (Application.Current as App).RouteListData;
        }

        private void addRouteButton_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/SamplePages/AddRoutePage.xaml", UriKind.Relative));
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            // Once SetRoutes is stored, every later Refresh of this control builds a RouteMap and
            // numbers the routes r0, r1 and so on again.
            nokiaMapControl1.SetRoutes((Application.Current as App).RouteListData);
            nokiaMapControl1.Refresh();
        }
    }
}

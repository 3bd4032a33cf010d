using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using NokiaMapSDK;

namespace SampleCode
{
    public partial class App : Application
    {
        /// <summary>The phone's culture: the sample pages fill their inputs by it.</summary>
        public string CultureName = CultureInfo.CurrentCulture.Name;

        /// <summary>The route that AddRoutePage and its point pages edit.</summary>
        public RouteInfo route;

        /// <summary>The routes that RoutePage shows and draws.</summary>
        public List<RouteInfo> RouteListData = new List<RouteInfo>();

        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            InitializeComponent();

            // The frame becomes the visible root once its first navigation completes.
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += CompleteInitializePhoneApplication;
        }

        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }
    }
}

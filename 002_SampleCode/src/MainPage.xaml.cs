/*
 * Serves as the start page of the samples: each click handler asks the page's NavigationService to
 * open one sample page under /SamplePages. The target is given as a relative URI inside the app
 * package. No state is kept between handlers. Each Navigate call leaves this page on the back
 * stack, so a sample page that calls GoBack, as AddMarkerPointPage does, returns here.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace SampleCode
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        public MainPage()
        {
            // Loads the page's XAML and creates its named elements; any code that touches those
            // elements has to run after this call.
            InitializeComponent();
        }

        // 此代码在加载页面时执行。
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Each handler below has the RoutedEventHandler signature and ignores both sender and e.
        /// It only chooses which page to open.
        /// </summary>
        private void setCenterHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // A relative URI starting with "/" is resolved from the root of the app package, so
            // the path must match where the page's XAML file sits in the project.
            this.NavigationService.Navigate(new Uri("/SamplePages/SetCenterPage.xaml", UriKind.Relative));
        }

        private void setZoomLevelHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetZoomLevelPage.xaml", UriKind.Relative));
        }

        private void setScaleBarTypeHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetScaleBarTypePage.xaml", UriKind.Relative));
        }

        private void setRadiusHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetRadiusPage.xaml", UriKind.Relative));
        }

        private void setMarkerPositionHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetMarkerPositionPage.xaml", UriKind.Relative));
        }

        private void setUncertainAreaRadiusHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetUncertainAreaRadiusPage.xaml", UriKind.Relative));
        }

        private void setMapTypeHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetMapTypePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// The handler name and the page name differ here: this one opens SetEnablePIPPage.xaml.
        /// </summary>
        private void setPIPHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetEnablePIPPage.xaml", UriKind.Relative));
        }

        private void setLabelLanguageHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetLabelLanguagePage.xaml", UriKind.Relative));
        }

        private void markPOIHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/MarkPOIPage.xaml", UriKind.Relative));
        }

        private void setMergedOverlappingMarkerHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetMergedOverlappingMarkerPage.xaml", UriKind.Relative));
        }

        private void setPlaceInfoHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetPlaceInfoPage.xaml", UriKind.Relative));
        }

        private void setInfoBoxPositionHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetInfoBoxPositionPage.xaml", UriKind.Relative));
        }

        private void setTiltingAngleHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/SetTiltingAnglePage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// This and the next handler open two separate pages, one per way of opening a map.
        /// </summary>
        private void openMapByCenterAndZoomLevelHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/OpenMapByCenterAndZoomLevelPage.xaml", UriKind.Relative));
        }

        private void openMapByCenterAndRadiusHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/OpenMapByCenterAndRadiusPage.xaml", UriKind.Relative));
        }

        /// <summary>
        /// Unlike the others, this handler's name has no HyperlinkButton suffix; it opens
        /// RoutePage.xaml.
        /// </summary>
        private void simpleRoute_Click(object sender, RoutedEventArgs e)
        {
            this.NavigationService.Navigate(new Uri("/SamplePages/RoutePage.xaml", UriKind.Relative));
        }

        private void advanceDemoHyperlinkButton_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as every handler above: one relative URI and no other work.
            this.NavigationService.Navigate(new Uri("/SamplePages/AdvanceDemoPage.xaml", UriKind.Relative));
        }
    }
}

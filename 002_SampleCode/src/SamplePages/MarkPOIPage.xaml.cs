/*
 * Shows a set of culture-dependent points in a list box and, on refresh, marks them as points of
 * interest on the map control. The constructor fills Items and subscribes to Loaded, and the
 * Loaded handler binds Items to listBox1. refreshButton_Click parses each item's string
 * coordinates into geoPointList, passes the credentials from DefaultSettings to the map, then
 * marks the points and refreshes. geoPointList is rebuilt from Items on every refresh, so the map
 * gets whatever the collection holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using NokiaMapSDK;
namespace SampleCode
{
    public partial class MarkPOIPage : PhoneApplicationPage
    {
        /// <summary>
        /// Source of the list box. ObservableCollection tells the bound list when items are added
        /// or removed.
        /// </summary>
        private ObservableCollection<NotifyGeoPoint> _items;
        /// <summary>
        /// Scratch list reused by every refresh and cleared at the start of each one.
        /// </summary>
        private List<GeoPoint> geoPointList;
        public ObservableCollection<NotifyGeoPoint> Items
        {
            get
            {
                return _items;
            }
            // Replacing the collection after Loaded does not rebind listBox1, which gets
            // ItemsSource only in MarkPOIPage_Loaded. refreshButton_Click does read the new
            // collection.
            set
            {
                _items = value;
            }
        }

        private NotifyGeoPoint _myGeoPoint;

        public NotifyGeoPoint MyGeoPoint
        {
            get { return _myGeoPoint; }
            set { _myGeoPoint = value; }
        }

        // 构造函数
        public MarkPOIPage()
        {
            InitializeComponent();
            // Items must exist before InitDataByCulture adds to it.
            this.Items = new ObservableCollection<NotifyGeoPoint>();
            geoPointList = new List<GeoPoint>();
            InitDataByCulture();
            this.Loaded += new RoutedEventHandler(MarkPOIPage_Loaded);
            // Sets the starting zoom to 10 before any points are marked.
            nokiaMapControl1.SetZoomLevel(10);
        }

        private void MarkPOIPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Binding happens on Loaded, after the constructor has already filled Items, so the
            // list shows the seeded points as soon as it appears.
            listBox1.ItemsSource = this.Items;
        }

        private void InitDataByCulture()
        {

            if ("en-US" == (Application.Current as App).CultureName)
            {
                // Five points; the fifth repeats the first, so geoPointList holds that place
                // twice.
                NotifyGeoPoint notifyGeoPoint1 = new NotifyGeoPoint();
                notifyGeoPoint1.Longitude = "13.3848";
                notifyGeoPoint1.Latitude = "52.534";
                this.Items.Add(notifyGeoPoint1);
                NotifyGeoPoint notifyGeoPoint2 = new NotifyGeoPoint();
                notifyGeoPoint2.Longitude = "13.3748";
                notifyGeoPoint2.Latitude = "52.544";
                this.Items.Add(notifyGeoPoint2);
                NotifyGeoPoint notifyGeoPoint3 = new NotifyGeoPoint();
                notifyGeoPoint3.Longitude = "13.3948";
                notifyGeoPoint3.Latitude = "52.554";
                this.Items.Add(notifyGeoPoint3);
                NotifyGeoPoint notifyGeoPoint4 = new NotifyGeoPoint();
                notifyGeoPoint4.Longitude = "13.4348";
                notifyGeoPoint4.Latitude = "52.584";
                this.Items.Add(notifyGeoPoint4);
                NotifyGeoPoint notifyGeoPoint5 = new NotifyGeoPoint();
                notifyGeoPoint5.Longitude = "13.3848";
                notifyGeoPoint5.Latitude = "52.534";
                this.Items.Add(notifyGeoPoint5);
            }
            else if ("de-DE" == (Application.Current as App).CultureName)
            {
                // Same five values as en-US.
                NotifyGeoPoint notifyGeoPoint1 = new NotifyGeoPoint();
                notifyGeoPoint1.Longitude = "13.3848";
                notifyGeoPoint1.Latitude = "52.534";
                this.Items.Add(notifyGeoPoint1);
                NotifyGeoPoint notifyGeoPoint2 = new NotifyGeoPoint();
                notifyGeoPoint2.Longitude = "13.3748";
                notifyGeoPoint2.Latitude = "52.544";
                this.Items.Add(notifyGeoPoint2);
                NotifyGeoPoint notifyGeoPoint3 = new NotifyGeoPoint();
                notifyGeoPoint3.Longitude = "13.3948";
                notifyGeoPoint3.Latitude = "52.554";
                this.Items.Add(notifyGeoPoint3);
                NotifyGeoPoint notifyGeoPoint4 = new NotifyGeoPoint();
                notifyGeoPoint4.Longitude = "13.4348";
                notifyGeoPoint4.Latitude = "52.584";
                this.Items.Add(notifyGeoPoint4);
                NotifyGeoPoint notifyGeoPoint5 = new NotifyGeoPoint();
                notifyGeoPoint5.Longitude = "13.3848";
                notifyGeoPoint5.Latitude = "52.534";
                this.Items.Add(notifyGeoPoint5);
            }
            else if ("zh-CN" == (Application.Current as App).CultureName)
            {
                // Same pattern around 116.4, 39.9. A culture other than the three leaves Items
                // empty, and refresh then passes an empty list.
                NotifyGeoPoint notifyGeoPoint1 = new NotifyGeoPoint();
                notifyGeoPoint1.Longitude = "116.3977";
                notifyGeoPoint1.Latitude = "39.903";
                this.Items.Add(notifyGeoPoint1);
                NotifyGeoPoint notifyGeoPoint2 = new NotifyGeoPoint();
                notifyGeoPoint2.Longitude = "116.3877";
                notifyGeoPoint2.Latitude = "39.913";
                this.Items.Add(notifyGeoPoint2);
                NotifyGeoPoint notifyGeoPoint3 = new NotifyGeoPoint();
                notifyGeoPoint3.Longitude = "116.4077";
                notifyGeoPoint3.Latitude = "39.923";
                this.Items.Add(notifyGeoPoint3);
                NotifyGeoPoint notifyGeoPoint4 = new NotifyGeoPoint();
                notifyGeoPoint4.Longitude = "116.4377";
                notifyGeoPoint4.Latitude = "39.953";
                this.Items.Add(notifyGeoPoint4);
                NotifyGeoPoint notifyGeoPoint5 = new NotifyGeoPoint();
                notifyGeoPoint5.Longitude = "116.3977";
                notifyGeoPoint5.Latitude = "39.903";
                this.Items.Add(notifyGeoPoint5);
            }
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            geoPointList.Clear();
            foreach (NotifyGeoPoint notifyGeoPoint in this.Items)
            {
                GeoPoint gp = new GeoPoint();
                // InvariantCulture reads "." as the decimal mark under any phone culture, matching
                // how the seed strings are written. Text that is not a number throws
                // FormatException and ends the refresh before the map is touched.
                gp.Longitude = Convert.ToDouble(notifyGeoPoint.Longitude, CultureInfo.InvariantCulture);
                gp.Latitude = Convert.ToDouble(notifyGeoPoint.Latitude, CultureInfo.InvariantCulture);
                geoPointList.Add(gp);
            }
            // App ID and token are set again on every refresh, before MarkPOIs and Refresh are
            // called.
            this.nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            this.nokiaMapControl1.MarkPOIs(geoPointList);
            // Called last, after the new points have been handed to the control.
            nokiaMapControl1.Refresh();
        }
    }
}

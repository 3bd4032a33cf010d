/*
 * Holds one point's longitude and latitude as text for a list item to edit. Each setter stores the
 * value and then raises PropertyChanged with the property's name, so bound views refresh. Nothing
 * here parses or checks the text.
 */
using System.ComponentModel;

namespace SampleCode
{
    /// <summary>A point as a list item edits it: longitude and latitude as text.</summary>
    public class NotifyGeoPoint : INotifyPropertyChanged
    {
        private string longitude;
        private string latitude;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Longitude
        {
            get { return longitude; }
            set { longitude = value; NotifyPropertyChanged("Longitude"); }
        }

        public string Latitude
        {
            get { return latitude; }
            set { latitude = value; NotifyPropertyChanged("Latitude"); }
        }

        private void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

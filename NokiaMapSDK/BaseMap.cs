/*
 * Collects request parameters in one dictionary keyed by the service's short names: the setters
 * write it, and subclasses add their own keys and change the resource. Calling a setter again
 * replaces its value. Refresh joins the resource, credentials and every parameter into one GET
 * address, stores the body bytes on success and then raises the event. GetMapImage turns the
 * stored bytes into an image only when asked, so callers read it from the event handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Media.Imaging;

namespace NokiaMapSDK
{
    /// <summary>
    /// A map image from the map image web service, in its 1.6 request form: each setter sets one
    /// request parameter, Refresh() downloads the image asynchronously and then raises
    /// DownloadMapImageCompleted with string.Empty, or with the error text. The service's address
    /// is the setting MAP_IMAGE_SERVICE where it is set.
    /// </summary>
    public class BaseMap
    {
        private const string ServiceAddress = "http://image.maps.cit.api.here.com/mia/1.6/";
        /// <summary>
        /// One client, shared by every map instance.
        /// </summary>
        private static readonly HttpClient client = new HttpClient();

        private readonly string appId;
        private readonly string token;
        private byte[] mapImage;
        protected string resource = "mapview";
        protected readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public BaseMap(string appId, string token)
        {
            this.appId = appId;
            this.token = token;
        }

        public event Action<string> DownloadMapImageCompleted;

        /// <summary>latitude,longitude, as the service reads a position.</summary>
        protected static string Coordinates(GeoPoint point)
        {
            // Invariant culture keeps the dot. Under de-DE, latitude 52.540867 would print as
            // 52,540867 and clash with the comma between the two numbers; this way the result is
            // 52.540867,13.262444.
            return point.Latitude.ToString(CultureInfo.InvariantCulture) + "," + point.Longitude.ToString(CultureInfo.InvariantCulture);
        }

        public void SetCenter(GeoPoint center)
        {
            parameters["c"] = Coordinates(center);
        }

        public void SetZoomLevel(int zoomLevel)
        {
            parameters["z"] = zoomLevel.ToString(CultureInfo.InvariantCulture);
        }

        public void SetScaleBarType(ScaleBarType scaleBarType)
        {
            parameters["sb"] = ((int)scaleBarType).ToString(CultureInfo.InvariantCulture);
        }

        public void SetRadius(int radius)
        {
            parameters["r"] = radius.ToString(CultureInfo.InvariantCulture);
        }

        public void SetMapSize(Rect mapSize)
        {
            parameters["w"] = ((int)mapSize.Width).ToString(CultureInfo.InvariantCulture);
            parameters["h"] = ((int)mapSize.Height).ToString(CultureInfo.InvariantCulture);
        }

        public void SetUncertainAreaRadius(int radius)
        {
            parameters["u"] = radius.ToString(CultureInfo.InvariantCulture);
        }

        public void SetLabelLanguage(LabelLanguageType language)
        {
            // The enum value indexes the array, so German (2) gives ger; a value outside 0 to 2
            // throws IndexOutOfRangeException.
            parameters["ml"] = new[] { "chi", "eng", "ger" }[(int)language];
        }

        public void EnablePIP(bool enable)
        {
            parameters["pip"] = enable ? "1" : "0";
        }

        public void SetMapType(MapType mapType)
        {
            parameters["t"] = ((int)mapType).ToString(CultureInfo.InvariantCulture);
        }

        public void SetMarkerPosition(GeoPoint position)
        {
            parameters["m"] = Coordinates(position);
        }

        public async void Refresh()
        {
            // Each value is escaped and then %2C is turned back into a comma, so coordinate lists
            // such as c=52.5,13.2 keep literal commas while other reserved characters stay
            // escaped.
            string request = (Environment.GetEnvironmentVariable("MAP_IMAGE_SERVICE") ?? ServiceAddress) + resource
                + "?app_id=" + Uri.EscapeDataString(appId) + "&app_code=" + Uri.EscapeDataString(token)
                + string.Concat(parameters.Select(p => "&" + p.Key + "=" + Uri.EscapeDataString(p.Value).Replace("%2C", ",")));
            string error = string.Empty;
            try
            {
                HttpResponseMessage response = await client.GetAsync(request);
                // The body is read whatever the status, so an error can carry the service's own
                // text, for example 401 Unauthorized: followed by that text.
                byte[] content = await response.Content.ReadAsByteArrayAsync();
                if (response.IsSuccessStatusCode)
                    mapImage = content;
                else
                    error = (int)response.StatusCode + " " + response.ReasonPhrase + ": " + System.Text.Encoding.UTF8.GetString(content);
            }
            catch (HttpRequestException e)
            {
                // Only request failures become error text, and the event below is still raised.
                error = e.Message;
            }
            // Raised once per Refresh after either outcome; string.Empty means mapImage now holds
            // this download.
            DownloadMapImageCompleted?.Invoke(error);
        }

        /// <summary>The image that the last successful Refresh() downloaded; null before one has.</summary>
        public BitmapImage GetMapImage()
        {
            if (mapImage == null)
                return null;
            var image = new BitmapImage();
            // Each call builds a new image from the stored bytes.
            image.SetSource(new MemoryStream(mapImage));
            return image;
        }
    }
}

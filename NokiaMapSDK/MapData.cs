using System.Collections.Generic;
using System.Windows.Media;

namespace NokiaMapSDK
{
    /// <summary>A position in degrees.</summary>
    public class GeoPoint
    {
        public double Longitude { get; set; }
        public double Latitude { get; set; }
    }

    /// <summary>An address that locates a map without coordinates.</summary>
    public class PlaceInfo
    {
        public string CountryName { get; set; }
        public string CityName { get; set; }
        public string StreetName { get; set; }
        public string HouseNumber { get; set; }
        public string ZipCode { get; set; }
    }

    /// <summary>One route drawn by a RouteMap: its line, its markers and how the line looks.</summary>
    public class RouteInfo
    {
        public List<GeoPoint> RoutePointList { get; set; } = new List<GeoPoint>();
        public List<GeoPoint> RouteMarkerList { get; set; } = new List<GeoPoint>();
        public Color RouteColor { get; set; }
        public Color RouteShadowColor { get; set; }
        public uint RouteWidth { get; set; }
    }

    public enum MapType
    {
        REAL,
        MAP_TILE,
        COLORFUL_TRAFFIC,
        BLACKWHITE_TRAFFIC,
        SATELLITE,
        MIX
    }

    public enum ScaleBarType
    {
        WhiteSmall,
        WhiteBig,
        BlackSmall,
        BlackBig
    }

    /// <summary>The language of the map's labels; the service names them chi, eng and ger.</summary>
    public enum LabelLanguageType
    {
        Zh_simple,
        English,
        German
    }

    public enum InfoBoxPosition
    {
        Center,
        Top,
        Bottom,
        Left,
        Right
    }
}

using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NokiaMapSDK
{
    /// <summary>A map seen from a tilting angle, from the service's tiltmap resource.</summary>
    public class TiltingMap : BaseMap
    {
        public TiltingMap(string appId, string token) : base(appId, token)
        {
            resource = "tiltmap";
        }

        public void SetTiltingAngle(int angle)
        {
            parameters["a"] = angle.ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A map located by an address, with an info box on it.</summary>
    public class AddressMap : BaseMap
    {
        public AddressMap(string appId, string token) : base(appId, token)
        {
        }

        public void SetPlaceInfo(PlaceInfo placeInfo)
        {
            parameters["co"] = placeInfo.CountryName;
            parameters["ci"] = placeInfo.CityName;
            parameters["s"] = placeInfo.StreetName;
            parameters["n"] = placeInfo.HouseNumber;
            parameters["zi"] = placeInfo.ZipCode;
        }

        public void SetInfoBoxPosition(InfoBoxPosition position)
        {
            parameters["i"] = ((int)position).ToString(CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A map with a marker on each point of interest.</summary>
    public class POIMap : BaseMap
    {
        public POIMap(string appId, string token) : base(appId, token)
        {
        }

        public void MarkPOIs(List<GeoPoint> poiList)
        {
            parameters["poi"] = string.Join(",", poiList.Select(Coordinates));
        }

        public void SetMergedOverlappingMarker(bool merged)
        {
            parameters["mo"] = merged ? "1" : "0";
        }
    }

    /// <summary>A map of routes, from the service's route resource: route i is r{i}, m{i}, lc{i}, lw{i}, sc{i}.</summary>
    public class RouteMap : BaseMap
    {
        private int routeCount;

        public RouteMap(string appId, string token) : base(appId, token)
        {
            resource = "route";
        }

        public void AddRoute(RouteInfo route)
        {
            int i = routeCount++;
            parameters["r" + i] = string.Join(",", route.RoutePointList.Select(Coordinates));
            parameters["m" + i] = string.Join(",", route.RouteMarkerList.Select(Coordinates));
            parameters["lc" + i] = route.RouteColor.ToString().Substring(1);
            parameters["lw" + i] = route.RouteWidth.ToString(CultureInfo.InvariantCulture);
            parameters["sc" + i] = route.RouteShadowColor.ToString().Substring(1);
        }
    }
}

/*
 * End-to-end tests that start a phone app in a PhoneHost child process, feed it commands on
 * standard input and check the lines it prints: pages shown, named elements, messages, images and
 * the map service requests it logged. Run builds the process and gathers the output, Requests
 * pulls each logged request out of it, and AssertRequest compares one request with an expected
 * resource and parameters. Two tests instead call GeoEncoding and BaseMap in process. The assembly
 * attribute turns off parallel runs, so the tests go one at a time.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using NokiaMapSDK;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>Starts the app through PhoneHost, types the commands (split at "; ") and returns what it printed.</summary>
    private static string Run(string app, string commands, string culture = "en-US", string service = null)
    {
        // The app name and the culture are passed as the host's two arguments, and the host is
        // found in the test output folder.
        var start = new ProcessStartInfo("dotnet", "PhoneHost.dll " + app + " " + culture)
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            WorkingDirectory = AppContext.BaseDirectory
        };
        // The variable is removed from the inherited environment so that a value set where the
        // tests run cannot redirect the app; only a test that passes service sets it.
        start.Environment.Remove("MAP_IMAGE_SERVICE");
        if (service != null)
            start.Environment["MAP_IMAGE_SERVICE"] = service;
        using Process host = Process.Start(start);
        // Commands are separated by "; " with its space, so "tap a; wait; show" becomes the three
        // lines "tap a", "wait" and "show".
        host.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
        // Closing input gives the host end of input after the last command, and reading all output
        // before WaitForExit keeps the host from blocking on a full output pipe.
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        // The output is the failure message, so a host that exits with an error shows what it
        // printed.
        Assert.True(host.ExitCode == 0, output);
        return output;
    }

    /// <summary>The requests that the service stand-in got, as resource?query.</summary>
    private static string[] Requests(string output)
    {
        // A line "service: GET /mia/1.6/mapview?z=7" splits on spaces into "service:", "GET" and
        // the path, and Substring(9) drops the nine characters of "/mia/1.6/", giving
        // "mapview?z=7".
        return output.Split('\n').Where(l => l.StartsWith("service: GET /mia/1.6/")).Select(l => l.Split(' ')[2].Substring(9)).ToArray();
    }

    /// <summary>Asserts that the request is for the expected resource and carries each expected parameter.</summary>
    private static void AssertRequest(string expected, string request)
    {
        Assert.Equal(expected.Split('?')[0], request.Split('?')[0]);
        // Both strings must hold a "?", or indexing the split throws.
        NameValueCollection got = HttpUtility.ParseQueryString(request.Split('?')[1]);
        NameValueCollection want = HttpUtility.ParseQueryString(expected.Split('?')[1]);
        // Only the expected keys are checked, so extra parameters pass: expected "mapview?z=7"
        // matches "mapview?c=52.528,13.3848&z=7&w=456", while a missing key gives null and fails.
        foreach (string key in want)
            Assert.True(want[key] == got[key], key + ": " + want[key] + " expected in " + request);
    }

    [Fact]
    public void TestNokiaMapStartsOnMainPage()
    {
        string output = Run("TestNokiaMap", "show");
        Assert.StartsWith("page: /MainPage.xaml (TestNokiaMap.MainPage)", output);
        Assert.Contains("img: Image empty", output);
        Assert.Contains("routeMapButton: Button", output);
    }

    [Theory]
    [InlineData("baseMapButton", "mapview?c=39.903,116.3977&z=15&sb=0&r=1000&u=1000&ml=chi&pip=1&w=456&h=480")]
    [InlineData("tiltingMapButton", "tiltmap?c=39.903,116.3977&a=60&w=456&h=480")]
    [InlineData("addressMapButton", "mapview?co=germany&ci=leipzig&s=markt&n=9&zi=04109&i=0")]
    [InlineData("poiMapButton", "mapview?poi=39.9,116.398,39.913,116.3977,39.923,116.3977&mo=1")]
    [InlineData("routeMapButton", "route?r0=52.5338,13.2966,52.538361,13.325329&m0=52.5338,13.2966,52.538361,13.325329&lc0=440000FF&lw0=6"
        + "&r1=52.540867,13.262444,52.536691,13.264561,52.529172,13.268337,52.528337,13.273144,52.52583,13.27898,52.518728,13.279667"
        + "&m1=52.540867,13.262444,52.518728,13.279667&lc1=440000FF&lw1=3")]
    public void TestNokiaMapButtonShowsItsMapInImg(string button, string expected)
    {
        string output = Run("TestNokiaMap", "tap " + button + "; wait; show");
        // Single also makes the test fail when the tap sends no request or more than one.
        AssertRequest(expected, Requests(output).Single());
        Assert.Contains("image img: 456x480 ", output);
        Assert.Contains("img: Image shows an image", output);
    }

    [Fact]
    public void TestNokiaMapShowsTheErrorWhenTheServiceIsUnreachable()
    {
        // Port 0 lets the system choose a free port, and stopping the listener leaves nothing
        // listening there, so the app's connection is refused.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int closedPort = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string output = Run("TestNokiaMap", "tap baseMapButton; wait; show", service: "http://127.0.0.1:" + closedPort + "/mia/1.6/");
        // Any non-empty message passes, since the text of the connection error is not fixed here.
        Assert.Matches("message: .+", output);
        Assert.Contains("img: Image empty", output);
    }

    [Fact]
    public void GeoEncodingRoundTripsWithinAMillionthOfADegree()
    {
        var point = new GeoPoint { Latitude = -33.8688197, Longitude = 151.2092955 };
        GeoPoint decoded = GeoEncoding.Decoding(GeoEncoding.Encoding(point));
        // Each coordinate must survive encoding and decoding with an error of at most 1e-6
        // degrees.
        Assert.InRange(decoded.Latitude - point.Latitude, -1e-6, 1e-6);
        Assert.InRange(decoded.Longitude - point.Longitude, -1e-6, 1e-6);
    }

    [Theory]
    [InlineData("YOUR_APP_ID", "")]
    [InlineData("", "401 Unauthorized: app_id and app_code are required")]
    public async Task RefreshGivesEmptyOnSuccessAndTheServiceErrorOtherwise(string appId, string expected)
    {
        MapImageService.Start();
        var map = new BaseMap(appId, "YOUR_APP_TOKEN");
        var completed = new TaskCompletionSource<string>();
        // The event hands over a string that is empty on success and the service's error text
        // otherwise, and it completes the task awaited below.
        map.DownloadMapImageCompleted += completed.SetResult;
        map.Refresh();
        Assert.Equal(expected, await completed.Task);
        if (expected == "")
            Assert.NotNull(map.GetMapImage());
    }

    [Fact]
    public void SampleCodeStartsAndEachLinkOpensItsPage()
    {
        string[] links = { "setCenter", "setZoomLevel", "setScaleBarType", "setRadius", "setMarkerPosition", "setUncertainAreaRadius",
            "setMapType", "setPIP", "setLabelLanguage", "markPOI", "setMergedOverlappingMarker", "setPlaceInfo", "setInfoBoxPosition",
            "setTiltingAngle", "openMapByCenterAndZoomLevel", "openMapByCenterAndRadius", "advanceDemo" };
        // Each link is tapped and followed by back, which returns to the main page; the last tap,
        // simpleRoute, has no back.
        string output = Run("SampleCode", string.Concat(links.Select(l => "tap " + l + "HyperlinkButton; back; ")) + "tap simpleRoute");
        Assert.StartsWith("page: /MainPage.xaml (SampleCode.MainPage)", output);
        Assert.DoesNotContain("navigation failed", output);
        // Distinct counts each sample page once: the 17 links plus the simpleRoute page give 18.
        Assert.Equal(18, output.Split('\n').Where(l => l.StartsWith("page: /SamplePages/")).Distinct().Count());
    }

    [Theory]
    [InlineData("en-US", "setCenter", "", "mapview?c=52.528,13.3848&w=456&h=400")]
    [InlineData("en-US", "setZoomLevel", "type textBox1 7", "mapview?z=7")]
    [InlineData("en-US", "setScaleBarType", "pick listPicker1 3", "mapview?sb=3")]
    [InlineData("en-US", "setRadius", "type textBox1 2500", "mapview?r=2500")]
    [InlineData("en-US", "setMarkerPosition", "", "mapview?m=52.528,13.3848")]
    [InlineData("zh-CN", "setMarkerPosition", "", "mapview?m=39.9,116.398")]
    [InlineData("de-DE", "setMarkerPosition", "", "mapview?m=52.528,13.3848")]
    [InlineData("en-US", "setUncertainAreaRadius", "type textBox1 300", "mapview?m=39.853,116.2977&u=300")]
    [InlineData("en-US", "setMapType", "pick listPicker1 0", "mapview?t=0")]
    [InlineData("en-US", "setMapType", "pick listPicker1 1", "mapview?t=1")]
    [InlineData("en-US", "setMapType", "pick listPicker1 2", "mapview?t=2")]
    [InlineData("en-US", "setMapType", "pick listPicker1 3", "mapview?t=3")]
    [InlineData("en-US", "setMapType", "pick listPicker1 4", "mapview?t=4")]
    [InlineData("en-US", "setMapType", "pick listPicker1 5", "mapview?t=5")]
    [InlineData("en-US", "setPIP", "check checkBox1", "mapview?pip=1")]
    [InlineData("en-US", "setPIP", "uncheck checkBox1", "mapview?pip=0")]
    [InlineData("en-US", "setLabelLanguage", "pick listPicker1 2", "mapview?ml=ger")]
    [InlineData("en-US", "markPOI", "type listBox1 0 Longitude 13.5", "mapview?z=10&poi=52.534,13.5,52.544,13.3748,52.554,13.3948,52.584,13.4348,52.534,13.3848")]
    [InlineData("de-DE", "markPOI", "", "mapview?poi=52.534,13.3848,52.544,13.3748,52.554,13.3948,52.584,13.4348,52.534,13.3848")]
    [InlineData("en-US", "setMergedOverlappingMarker", "check checkBox1", "mapview?z=10&mo=1")]
    [InlineData("en-US", "setPlaceInfo", "type textBox2 dresden", "mapview?co=germany&ci=dresden&s=markt&n=9&zi=04109")]
    [InlineData("en-US", "setInfoBoxPosition", "pick listPicker1 1", "mapview?co=germany&ci=leipzig&i=1")]
    [InlineData("en-US", "setTiltingAngle", "type textBox1 45", "tiltmap?a=45")]
    [InlineData("en-US", "openMapByCenterAndZoomLevel", "type textBox3 9", "mapview?c=52.528,13.3848&z=9")]
    [InlineData("en-US", "openMapByCenterAndRadius", "type textBox3 800", "mapview?c=52.528,13.3848&r=800")]
    [InlineData("en-US", "advanceDemo", "pick listPicker1 5; type textBox4 13.4", "mapview?c=52.528,13.3848&z=12&t=5&m=52.528,13.4")]
    public void SamplePageRefreshShowsTheMapThatItsInputsSay(string culture, string link, string commands, string expected)
    {
        // An empty commands value sends an empty line between the link tap and the refresh, and
        // the host must still exit with 0.
        string output = Run("SampleCode", "tap " + link + "HyperlinkButton; " + commands + "; tap refreshButton; wait", culture);
        AssertRequest(expected, Requests(output).Single());
        // Rows for the same link in different cultures check that the culture changes the default
        // input, as with setMarkerPosition, whose zh-CN marker differs from the en-US and de-DE
        // one.
        Assert.Contains("image: 456x400 ", output);
    }

    [Fact]
    public void UncertainAreaRadiusRefusesANonNumber()
    {
        string output = Run("SampleCode", "tap setUncertainAreaRadiusHyperlinkButton; type textBox1 12a; tap refreshButton; wait");
        // The refusal must show a message and send no request at all.
        Assert.Contains("message: 请输入数字! ", output);
        Assert.Empty(Requests(output));
    }

    [Fact]
    public void RoutePageDrawsTheRouteThatAddRoutePageBuilt()
    {
        string output = Run("SampleCode", "tap simpleRoute; tap addRouteButton; tap okButton; tap addRouteButton; tap addRoutePointButton; tap okButton; "
            + "tap addMarkersButton; type routePointList 1 Latitude 95; tap okButton; "
            + "tap addMarkersButton; tap okButton; type routeColorRedTextBox 256; tap okButton; type routeColorRedTextBox 0; tap okButton; show; tap refreshButton; wait; tap refreshButton; wait");
        Assert.Contains("message: 警告: ", output);
        Assert.Contains("message: Value was either too large or too small for an unsigned byte.", output);
        // The list box reports five route points and two markers after the add-route steps.
        Assert.Contains("listBox1: ListBox RoutePointList=5 points RouteMarkerList=2 points", output);
        string[] requests = Requests(output);
        // Each of the two refresh taps sends one request, and only the second is compared below.
        Assert.Equal(2, requests.Length);
        // The values are compared as strings, so every coordinate must match digit for digit,
        // including 52.538728000000006.
        AssertRequest("route?r0=52.540867,13.262444,52.536691,13.264561,52.529172,13.268337,52.518728,13.279667,52.538728000000006,13.299667"
            + "&m0=52.540867,13.262444,52.518728,13.279667&lc0=FF0000FF&lw0=6&sc0=FF000000&w=456&h=400", requests[1]);
        // AssertRequest ignores extra keys, so this check is what shows the request holds route 0
        // and no second route.
        Assert.DoesNotContain("r1=", requests[1]);
        Assert.Contains("image: 456x400 ", output);
    }
}

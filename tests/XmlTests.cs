/*
 * Round-trips the GPX types and a cache listing through XmlSerializer, and checks that
 * DropPathRoot strips drive and share roots. The Listing constant holds a cache with prefixed
 * attributes, nested logs and travel bugs. AssertListing checks it after the first read and again
 * after writing the file out and reading it back.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Gpx.Groundspeak.Version11;
using Gpx.Version11;
using ICSharpCode.SharpZipLib.Core;
using Xunit;

public class XmlTests
{
    static T RoundTrip<T>(T value)
    {
        // The GPX default namespace is passed so that types without a namespace of their own
        // serialize into it.
        XmlSerializer serializer = new XmlSerializer(typeof(T), "http://www.topografix.com/GPX/1/1");
        StringWriter text = new StringWriter();
        serializer.Serialize(text, value);
        return (T)serializer.Deserialize(new StringReader(text.ToString()));
    }

    [Fact]
    public void GpxRouteAndTrackReadBackTheirPoints()
    {
        Route route = new Route { Name = "Walk", Number = 3, RoutePoints = new[] { new Gpx.Version11.Waypoint { Latitude = 52.5, Longitude = 13.25 }, new Gpx.Version11.Waypoint { Latitude = -1.5, Longitude = -2.5 } } };
        Route readRoute = RoundTrip(route);
        Assert.Equal("Walk", readRoute.Name);
        Assert.Equal(3, readRoute.Number);
        // Points keep their order, so the second point's longitude comes back as -2.5.
        Assert.Equal(-2.5, readRoute.RoutePoints[1].Longitude);

        // The second segment is left without points, to check how an empty segment reads back.
        Track track = new Track { Name = "Day", TrackSegments = new[] { new TrackSegment { TrackPoints = new[] { new Gpx.Version11.Waypoint { Latitude = 1, Longitude = 2 } } }, new TrackSegment() } };
        Track readTrack = RoundTrip(track);
        Assert.Equal(2, readTrack.TrackSegments.Length);
        Assert.Equal(2, readTrack.TrackSegments[0].TrackPoints[0].Longitude);
        // A segment written without points reads back with TrackPoints null, not an empty array.
        Assert.Null(readTrack.TrackSegments[1].TrackPoints);

        // Each of the smaller GPX types round-trips one field.
        Person person = RoundTrip(new Person { Name = "Anna", Email = new Email { Id = "anna", Domain = "example.org" } });
        Assert.Equal("example.org", person.Email.Domain);
        Assert.Equal(13.5, RoundTrip(new Bounds { MaxLongitude = 13.5 }).MaxLongitude);
        Assert.Equal("CC0", RoundTrip(new Copyright { Author = "Anna", License = "CC0" }).License);
        Assert.Equal(7.5, RoundTrip(new PointSequence { Points = new[] { new Point { Latitude = 7.5 } } }).Points[0].Latitude);
    }

    /// <summary>
    /// Ids, flags and log coordinates are attributes in the groundspeak namespace, and the long
    /// description text is HTML-escaped.
    /// </summary>
    const string Listing = @"<?xml version=""1.0"" encoding=""utf-8""?>
<groundspeak:cache groundspeak:id=""1001"" groundspeak:available=""True"" groundspeak:archived=""False"" xmlns:groundspeak=""http://www.groundspeak.com/cache/1/0/1"">
  <groundspeak:name>Under the bridge</groundspeak:name>
  <groundspeak:placed_by>bert</groundspeak:placed_by>
  <groundspeak:owner groundspeak:id=""42"">bert</groundspeak:owner>
  <groundspeak:type>Traditional Cache</groundspeak:type>
  <groundspeak:attributes>
    <groundspeak:attribute groundspeak:id=""24"" groundspeak:inc=""1"">Wheelchair accessible</groundspeak:attribute>
  </groundspeak:attributes>
  <groundspeak:difficulty>1.5</groundspeak:difficulty>
  <groundspeak:long_description groundspeak:html=""true"">Look &lt;b&gt;under&lt;/b&gt; it.</groundspeak:long_description>
  <groundspeak:logs>
    <groundspeak:log groundspeak:id=""7"">
      <groundspeak:date>2026-12-10T14:30:00</groundspeak:date>
      <groundspeak:type>2</groundspeak:type>
      <groundspeak:finder groundspeak:id=""43"">anna</groundspeak:finder>
      <groundspeak:text groundspeak:encoded=""false"">Found it</groundspeak:text>
      <groundspeak:log_wpt groundspeak:lat=""52.5163"" groundspeak:lon=""13.3777"" />
    </groundspeak:log>
  </groundspeak:logs>
  <groundspeak:travelbugs>
    <groundspeak:travelbug groundspeak:id=""99"" groundspeak:ref=""TB123""><groundspeak:name>Bug</groundspeak:name></groundspeak:travelbug>
  </groundspeak:travelbugs>
</groundspeak:cache>";

    /// <summary>
    /// Checks values taken from attributes (owner and attribute ids, inc, the html flag, log
    /// coordinates and the travel bug ref) as well as element text.
    /// </summary>
    static void AssertListing(CacheDocument cache)
    {
        Assert.Equal("Under the bridge", cache.Name);
        Assert.Equal(42, cache.Owner.Id);
        Assert.Equal("bert", cache.Owner.Name);
        Assert.Equal("Wheelchair accessible", cache.Attributes[0].Name);
        Assert.Equal(24, cache.Attributes[0].Id);
        Assert.Equal(1, cache.Attributes[0].Inc);
        Assert.True(cache.LongDescription.Html);
        Assert.Equal("anna", cache.Logs[0].Finder.Name);
        Assert.Equal("Found it", cache.Logs[0].Text.Text);
        Assert.Equal(13.3777, cache.Logs[0].LogWaypoint.Longitude);
        Assert.Equal("TB123", cache.TravelBugs[0].Ref);
    }

    [Fact]
    public void CacheListingIsReadAndWrittenBack()
    {
        string file = Path.GetTempFileName();
        File.WriteAllText(file, Listing);
        Assert.True(CacheDocument.CanReadXml(file));
        CacheDocument cache = CacheDocument.ReadXml(file);
        AssertListing(cache);

        string written = Path.GetTempFileName();
        cache.WriteXml(written);
        // Writing keeps the groundspeak prefix and keeps the owner id as an attribute.
        Assert.Contains("<groundspeak:owner groundspeak:id=\"42\">bert</groundspeak:owner>", File.ReadAllText(written));
        AssertListing(CacheDocument.ReadXml(written));
        // ToXmlElement also produces an element with the groundspeak prefix.
        Assert.Equal("groundspeak", cache.ToXmlElement().Prefix);

        // Shortening the namespace version makes CanReadXml reject the file, so the check depends
        // on the exact namespace.
        File.WriteAllText(file, Listing.Replace("cache/1/0/1", "cache/1/0"));
        Assert.False(CacheDocument.CanReadXml(file));
    }

    [Fact]
    public void DropPathRootDropsDrivesAndShares()
    {
        // A drive with a separator and a drive-relative path both lose the drive.
        Assert.Equal("dir\\f.gpx", WindowsPathUtils.DropPathRoot("C:\\dir\\f.gpx"));
        Assert.Equal("dir", WindowsPathUtils.DropPathRoot("C:dir"));
        // UNC roots lose the server and share with either kind of slash, leaving an empty string
        // when nothing follows. A path with a single leading slash and relative paths stay as they
        // are.
        Assert.Equal("dir\\f", WindowsPathUtils.DropPathRoot("\\\\server\\share\\dir\\f"));
        Assert.Equal("", WindowsPathUtils.DropPathRoot("//server/share"));
        Assert.Equal("/dir", WindowsPathUtils.DropPathRoot("/dir"));
        Assert.Equal("dir/f", WindowsPathUtils.DropPathRoot("dir/f"));
    }
}

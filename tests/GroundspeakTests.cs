/*
 * Runs the API client against a local test server that answers from a JSON data file, and checks
 * the client's replies and side effects. xUnit builds a new instance for each test, so each test
 * gets its own server on a free port, plus its own settings folder and databases through
 * TestSetup.Settings. Start can be called again to restart the server with altered data; each
 * start points the client's static base URL at the new server.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Jaltevik;
using Jaltevik.Geocaching;
using Jaltevik.GeocachingAPI;
using LiveApi;
using Newtonsoft.Json.Linq;
using Xunit;

public class GroundspeakTests : IDisposable
{
    LiveApiServer server;
    Groundspeak groundspeak = new Groundspeak();

    public GroundspeakTests()
    {
        Start(File.ReadAllText(TestSetup.Repository("stubs/LiveApi/data.json")));
        // The access token and login are appended to the copied settings; tests then change
        // AccessToken through Config.Set to reach the empty and unknown token cases.
        TestSetup.Settings("AccessToken=token-anna", "GcLogin=anna");
    }

    void Start(string data)
    {
        // Stops the earlier server so that a restart with new data does not leave two running.
        if (server != null) server.Stop();
        string file = Path.GetTempFileName();
        File.WriteAllText(file, data);
        // Binding port 0 lets the system choose a free port, which is read and then released for
        // the server to take.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = new LiveApiServer(port, file);
        server.Start();
        // GS_LIVE_URL is static, so every client call after this assignment goes to this server.
        Groundspeak.GS_LIVE_URL = server.BaseUrl;
    }

    public void Dispose()
    {
        server.Stop();
    }

    /// <summary>
    /// Inserts a field note and returns its Id as the largest Id in the table, which is the new row
    /// as long as nothing else inserts in between.
    /// </summary>
    static long FieldNote(string code, DateTime timestamp)
    {
        SqlCeCommand insert = new SqlCeCommand("insert into FieldNotes(GcCode, Timestamp) values(@GcCode, @timestamp)", Database.FieldNotes.Connection);
        insert.Parameters.Add("@GcCode", System.Data.DbType.String).Value = code;
        insert.Parameters.Add("@timestamp", System.Data.DbType.DateTime).Value = timestamp;
        insert.ExecuteNonQuery();
        return (long)Read("select max(Id) from FieldNotes");
    }

    /// <summary>
    /// Reads the first column of the first row of a query on the field notes connection as a
    /// double.
    /// </summary>
    static double Read(string query)
    {
        SqlCeDataReader reader = new SqlCeCommand(query, Database.FieldNotes.Connection).ExecuteReader();
        reader.Read();
        double value = reader.GetDouble(0);
        reader.Close();
        return value;
    }

    static bool Sent(long id)
    {
        // SentOnline reads as 1 once the note has been marked as sent.
        return Read("select SentOnline from FieldNotes where Id = " + id) == 1;
    }

    [Fact]
    public void LoginNeedsAStoredToken()
    {
        Assert.True(groundspeak.Login());
        Config.Set("AccessToken", "");
        Assert.False(groundspeak.Login());
    }

    [Fact]
    public void PocketQueryListIsTheUsers()
    {
        GetPocketQueryListResponse list = groundspeak.GetPocketQueryList();
        Assert.Equal(0, list.Status.StatusCode);
        Assert.Equal("Berlin", list.PocketQueryList.Single().Name);
        Assert.Equal(3, list.PocketQueryList[0].PQCount);

        // The server answers a token it does not know with LiveApiServer.NotAuthorized in the
        // status.
        Config.Set("AccessToken", "unknown");
        Assert.Equal(LiveApiServer.NotAuthorized, groundspeak.GetPocketQueryList().Status.StatusCode);
    }

    [Fact]
    public void PocketQueryIsSavedWholeAcrossManyReads()
    {
        JObject data = JObject.Parse(File.ReadAllText(TestSetup.Repository("stubs/LiveApi/data.json")));
        Random random = new Random(7);
        // Adds 300 caches to the first pocket query, so the download needs many reads. Seed 7
        // makes the coordinates repeat from run to run.
        for (int i = 0; i < 300; i++)
        {
            string code = "GCX" + i;
            ((JArray)data["Caches"]).Add(new JObject { { "Code", code }, { "Name", Guid.NewGuid().ToString() }, { "Latitude", random.NextDouble() }, { "Longitude", random.NextDouble() } });
            ((JArray)data["PocketQueries"][0]["Caches"]).Add(code);
        }
        // Restarts the server with the enlarged data in place of data.json.
        Start(data.ToString());
        Config.Set("PocketQueryFolder", TestSetup.Folder);
        PQData query = groundspeak.GetPocketQueryList().PocketQueryList[0];

        using (FormImportPocketQuery form = new FormImportPocketQuery())
        {
            groundspeak.DownloadSinglePocketQuery(query, form);
            // The form passed in shows progress: the text of its only label starts with "Download:
            // " and its only progress bar passes 10.
            Assert.StartsWith("Download: ", form.Controls.OfType<Label>().Single().Text);
            Assert.True(form.Controls.OfType<ProgressBar>().Single().Value > 10);
        }
        // The zip name is the query name, an underscore and DateLastGenerated formatted as
        // yyyyMMddHHmmss.
        string zip = Path.Combine(TestSetup.Folder, "Berlin_" + query.DateLastGenerated.ToString("yyyyMMddHHmmss") + ".zip");
        Assert.Equal("Berlin_20261201102030.zip", Path.GetFileName(zip));
        Assert.True(new FileInfo(zip).Length > 10000);
        using (ZipArchive archive = ZipFile.OpenRead(zip))
        using (StreamReader gpx = new StreamReader(archive.Entries.Single().Open()))
        {
            string text = gpx.ReadToEnd();
            // Splitting on "<wpt " gives one more piece than there are waypoints. 303 is the 300
            // added caches plus the query's three from data.json, and the closing </gpx> shows the
            // last read was kept.
            Assert.Equal(303, text.Split(new string[] { "<wpt " }, StringSplitOptions.None).Length - 1);
            Assert.EndsWith("</gpx>", text.Trim());
        }
    }

    [Fact]
    public void ImageLinksAreKeyedAndFiltered()
    {
        Dictionary<string, ImageLink> links = groundspeak.GetAllImageLinks("GC1001", false);
        // Duplicate descriptions get a number appended, so the second "Spoiler bridge" becomes
        // "Spoiler bridge1"; with the second argument false, the log photo is left out.
        Assert.Equal(new[] { "Spoiler bridge", "Spoiler bridge1", "View" }, links.Keys.ToArray());
        Assert.Equal("http://img.geocaching.com/gc/cache/a2.jpg", links["Spoiler bridge1"].uri.ToString());
        Assert.True(links["View"].isContentBodyImage);

        links = groundspeak.GetAllImageLinks("GC1001", true);
        // Passing true adds images from logs, marked as not from the content body.
        Assert.False(links["Log photo"].isContentBodyImage);

        // SpoilersDescriptionTags is split on semicolons. VIEW still keeps "View", so the match
        // ignores case, and "nothing" matches no description.
        Config.Set("SpoilersDescriptionTags", "nothing;VIEW");
        Assert.Equal(new[] { "View" }, groundspeak.GetAllImageLinks("GC1001", false).Keys.ToArray());
    }

    [Fact]
    public void FindsCountTheUsersFinds()
    {
        Assert.Equal(12, groundspeak.GetCachesFound());
        Assert.Equal(12, groundspeak.GetYourUserProfile().Profile.User.FindCount);

        Config.Set("AccessToken", "unknown");
        // With an unknown token, the find count is -1 and the profile is null.
        Assert.Equal(-1, groundspeak.GetCachesFound());
        Assert.Null(groundspeak.GetYourUserProfile());
    }

    [Fact]
    public void UploadedFieldNotesAreMarkedSent()
    {
        DateTime found = new DateTime(2026, 12, 10, 14, 30, 0);
        long note = FieldNote("GC1002", found.AddHours(-1));
        long log = FieldNote("GC1003", found);
        long unknown = FieldNote("GC9999", found);

        // The note text holds a quote, an arrow and a line break to exercise escaping. Uploading a
        // field note alone leaves the find count at 12.
        Assert.True(groundspeak.UploadFieldNote("GC1002", 4, found.AddHours(-1), "A \"note\" -> \nwith two lines", note));
        Assert.True(Sent(note));
        Assert.Equal(12, groundspeak.GetCachesFound());

        // Uploading with a log counts as a find, raising the count to 13. It also marks the stored
        // GC1003 note as sent, even though no Id is passed.
        Assert.True(groundspeak.UploadFieldNoteAndLog("GC1003", 2, found, "Found it"));
        Assert.True(Sent(log));
        Assert.Equal(13, groundspeak.GetCachesFound());

        // A cache code the server does not know makes the upload fail, and the note stays unsent.
        Assert.False(groundspeak.UploadFieldNote("GC9999", 2, found, "", unknown));
        Assert.False(Sent(unknown));
    }

    [Fact]
    public void SearchAroundAPointAppliesTheExclusionsAndPages()
    {
        GetGeocacheDataResponse near = groundspeak.SearchForGeocaches(0, 10, 5, 52.5163, 13.3777, false, false, true, false);
        // Around this point, with 5 as the third argument, only GC1001 and GC1003 are returned, in
        // that order.
        Assert.Equal(new[] { "GC1001", "GC1003" }, near.Geocaches.Select(c => c.Code).ToArray());

        // Setting the first two flags leaves nothing. The first two numbers page the results:
        // start 1 with count 1 returns the second cache alone.
        Assert.Empty(groundspeak.SearchForGeocaches(0, 10, 5, 52.5163, 13.3777, true, true, true, false).Geocaches);
        Assert.Equal("GC1003", groundspeak.SearchForGeocaches(1, 1, 5, 52.5163, 13.3777, false, false, true, false).Geocaches.Single().Code);
        // A third number of 1000 with the third flag off returns four caches.
        Assert.Equal(4, groundspeak.SearchForGeocaches(0, 10, 1000, 52.5163, 13.3777, false, false, false, false).Geocaches.Length);
    }

    /// <summary>
    /// Serializes to a string and back, which fails if a reply type cannot be handled by
    /// XmlSerializer.
    /// </summary>
    static T XmlRoundTrip<T>(T value)
    {
        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
        StringWriter text = new StringWriter();
        serializer.Serialize(text, value);
        return (T)serializer.Deserialize(new StringReader(text.ToString()));
    }

    [Fact]
    public void RepliesAreWrittenAndReadByXmlSerializer()
    {
        Geocache cache = XmlRoundTrip(groundspeak.SearchForGeocaches("GC1001", true)).Geocaches.Single();
        Assert.Equal("Under the bridge", cache.Name);
        // Images keep their order through the round trip; the third one is the View image.
        Assert.Equal("View", cache.Images[2].Description);
        Assert.Equal("Berlin", XmlRoundTrip(groundspeak.GetPocketQueryList()).PocketQueryList[0].Name);
        Assert.Equal(12, XmlRoundTrip(groundspeak.GetYourUserProfile()).Profile.User.FindCount);
    }

    [Fact]
    public void SearchByCodeCountsFullCachesAgainstTheLimit()
    {
        // Asking for full data fills LongDescription, while the light request leaves it null.
        // After both calls, one cache is counted and 5999 remain, so only the full request counts
        // toward the limit.
        Geocache cache = groundspeak.SearchForGeocaches("GC1005", true).Geocaches.Single();
        Assert.Equal("In Munich.", cache.LongDescription);
        Assert.Null(groundspeak.SearchForGeocaches("GC1005", false).Geocaches.Single().LongDescription);

        CacheLimitCounts limits = groundspeak.GetAPILimits().CacheLimits;
        Assert.Equal(1, limits.CurrentCacheCount);
        Assert.Equal(5999, limits.CachesLeft);
    }

    [Fact]
    public void PostRequestSendsItsFieldsAndFileWithTheCookies()
    {
        string file = Path.Combine(TestSetup.Folder, "geocache_visits.txt");
        File.WriteAllText(file, "GC1001,2026-12-10T14:30Z,Found it,\"Thanks\"\r\n");
        Dictionary<string, string> fields = new Dictionary<string, string> { { "__VIEWSTATE", "abc" }, { "ctl00$Upload", "Upload" }, { "one", "1" } };
        Dictionary<string, string> more = new Dictionary<string, string> { { "two", "2" }, { "three", "3" } };
        // The upload endpoint shares the server's base address, with the service path replaced.
        Uri url = new Uri(server.BaseUrl.Replace("LiveV5/geocaching.svc/", "upload"));

        // The server echoes the request as JSON: the cookie it received, every field from both
        // dictionaries, and the file's name, content type and text under "file:" plus the field
        // name.
        JObject first = JObject.Parse(groundspeak.ExecutePostRequest(url, fields, more, new FileInfo(file), "text/plain", "ctl00$FileUpload"));
        // The first post carries no cookie, and the second sends the one set by the first, so the
        // client keeps cookies between calls.
        Assert.Equal("", (string)first["cookie"]);
        Assert.Equal("abc", (string)first["__VIEWSTATE"]);
        Assert.Equal("3", (string)first["three"]);
        Assert.Equal("geocache_visits.txt", (string)first["filename"]);
        Assert.Equal("text/plain", (string)first["contenttype"]);
        Assert.Equal(File.ReadAllText(file), (string)first["file:ctl00$FileUpload"]);

        JObject second = JObject.Parse(groundspeak.ExecutePostRequest(url, fields, more, new FileInfo(file), "text/plain", "ctl00$FileUpload"));
        Assert.NotEqual("", (string)second["cookie"]);
        // With no file, the call returns an empty string.
        Assert.Equal("", groundspeak.ExecutePostRequest(url, fields, more, null, "text/plain", "file"));
    }

    [Fact]
    public void StaticHelpers()
    {
        Assert.Equal("a\\\"b\\\\c>\\n\\u0001", Groundspeak.Enquote("a\"b\\c>\n\u0001"));
        Assert.Equal("", Groundspeak.Enquote(null));
        Assert.Equal("Geocache", Groundspeak.DecodeFrom64("R2VvY2FjaGU="));
        DateTime date = new DateTime(2026, 1, 1);
        long offset = (long)TimeZone.CurrentTimeZone.GetUtcOffset(date).TotalMilliseconds;
        // GetUTCDate wraps milliseconds in \/Date(...)\/. The expected value subtracts the local
        // UTC offset of that date, so the check holds in any time zone.
        Assert.Equal(@"\/Date(" + (1767225600000L + 28800000 - offset) + @")\/", Groundspeak.GetUTCDate(date));
    }
}

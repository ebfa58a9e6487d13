// Stand-in for the Groundspeak Live API server: answers the calls of the program's Live API
// client over HTTP on 127.0.0.1, computing every reply from the data file it loads at start
// (users with access tokens, caches, pocket queries) and from the request. Field notes and
// finds change the data in memory. Start: LiveApi.exe PORT DATAFILE.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LiveApi
{
    public class LiveApiServer
    {
        /// <summary>StatusCode of a reply to an unknown access token or cache.</summary>
        public const int NotAuthorized = 3;
        public const int NotFound = 4;

        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        private HttpListener listener = new HttpListener();
        private JObject data;
        public string BaseUrl;

        public LiveApiServer(int port, string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            BaseUrl = "http://127.0.0.1:" + port + "/LiveV5/geocaching.svc/";
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            LiveApiServer server = new LiveApiServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("Live API stand-in at " + server.BaseUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            Thread thread = new Thread(delegate()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    lock (data) Answer(context);
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string reply;
            try
            {
                bool multipart = request.ContentType != null && request.ContentType.StartsWith("multipart/form-data");
                // An upload is read byte for byte, so that its file stays as it was sent.
                string body = new StreamReader(request.InputStream, multipart ? Latin1 : Encoding.UTF8).ReadToEnd();
                if (multipart)
                {
                    reply = Upload(request, body, context.Response);
                }
                else
                {
                    JObject query = new JObject();
                    foreach (string key in request.QueryString.AllKeys)
                        query[key] = request.QueryString[key];
                    JObject call = request.HttpMethod == "POST" ? JObject.Parse(body) : query;
                    reply = Call(request.Url.AbsolutePath.Substring(request.Url.AbsolutePath.LastIndexOf('/') + 1), call);
                }
            }
            catch (Exception e)
            {
                context.Response.StatusCode = 500;
                reply = e.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static string Status(int code, string message)
        {
            return JsonConvert.SerializeObject(new { Status = new { StatusCode = code, StatusMessage = message } });
        }

        private string Call(string method, JObject call)
        {
            JObject user = (JObject)((JArray)data["Users"]).FirstOrDefault(u => (string)u["AccessToken"] == (string)call["AccessToken"]);
            if (user == null)
                return Status(NotAuthorized, "Not authorized");
            JObject status = new JObject { { "StatusCode", 0 }, { "StatusMessage", "OK" } };
            JObject reply = new JObject { { "Status", status } };
            switch (method)
            {
                case "GetPocketQueryList":
                    reply["PocketQueryList"] = new JArray(PocketQueries(user).Select(pq => new JObject {
                        { "GUID", pq["GUID"] }, { "Name", pq["Name"] }, { "DateLastGenerated", pq["DateLastGenerated"] },
                        { "IsDownloadAvailable", true }, { "PQCount", ((JArray)pq["Caches"]).Count } }));
                    break;
                case "GetPocketQueryZippedFile":
                    JObject query = PocketQueries(user).FirstOrDefault(pq => (string)pq["GUID"] == (string)call["PocketQueryGuid"]);
                    if (query == null)
                        return Status(NotFound, "No such pocket query");
                    return "{\"Status\":" + status.ToString(Formatting.None) + ",\"ZippedFile\":\"" + Convert.ToBase64String(Zip(query)).Replace("/", "\\/") + "\"}";
                case "GetImagesForGeocache":
                    JObject imageCache = Cache((string)call["CacheCode"]);
                    if (imageCache == null)
                        return Status(NotFound, "No such cache");
                    reply["Images"] = imageCache["Images"] ?? new JArray();
                    break;
                case "GetYourUserProfile":
                    reply["Profile"] = new JObject { { "User", new JObject { { "FindCount", user["FindCount"] } } } };
                    break;
                case "CreateFieldNoteAndPublish":
                    JObject noteCache = Cache((string)call["CacheCode"]);
                    if (noteCache == null)
                        return Status(NotFound, "No such cache");
                    if ((bool)call["PromoteToLog"] && (int)call["WptLogTypeId"] == 2)
                    {
                        user["FindCount"] = (int)user["FindCount"] + 1;
                        ((JArray)noteCache["FoundBy"]).Add(user["UserName"]);
                    }
                    ((JArray)(user["FieldNotes"] ?? (user["FieldNotes"] = new JArray()))).Add(call);
                    reply["Log"] = new JObject { { "LogText", call["Note"] } };
                    break;
                case "SearchForGeocaches":
                    return Search(user, call, reply);
                default:
                    return Status(NotFound, "No such method");
            }
            return reply.ToString(Formatting.None);
        }

        private IEnumerable<JObject> PocketQueries(JObject user)
        {
            return ((JArray)data["PocketQueries"]).Cast<JObject>().Where(pq => (string)pq["Owner"] == (string)user["UserName"]);
        }

        private JObject Cache(string code)
        {
            return ((JArray)data["Caches"]).Cast<JObject>().FirstOrDefault(c => (string)c["Code"] == code);
        }

        /// <summary>A zip with one GPX file that lists the query's caches.</summary>
        private byte[] Zip(JObject query)
        {
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create))
            using (StreamWriter gpx = new StreamWriter(archive.CreateEntry((string)query["GUID"] + ".gpx").Open()))
            {
                gpx.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
                // Each wpt here carries only lat, lon, name and desc, whereas Groundspeak pocket
                // query files also hold a Groundspeak cache extension in every waypoint with the
                // cache's details.
                gpx.WriteLine("<gpx version=\"1.0\" creator=\"Live API stand-in\" xmlns=\"http://www.topografix.com/GPX/1/0\">");
                foreach (string code in query["Caches"].Values<string>())
                {
                    JObject cache = Cache(code);
                    gpx.WriteLine("  <wpt lat=\"{0}\" lon=\"{1}\"><name>{2}</name><desc>{3}</desc></wpt>",
                        (double)cache["Latitude"], (double)cache["Longitude"], code, System.Security.SecurityElement.Escape((string)cache["Name"]));
                }
                gpx.WriteLine("</gpx>");
            }
            return zip.ToArray();
        }

        private string Search(JObject user, JObject call, JObject reply)
        {
            IEnumerable<JObject> caches = ((JArray)data["Caches"]).Cast<JObject>();
            JToken codes = call.SelectToken("CacheCode.CacheCodes");
            if (codes != null)
                caches = caches.Where(c => codes.Values<string>().Contains((string)c["Code"]));
            JToken radius = call["PointRadius"];
            if (radius != null)
            {
                double latitude = (double)radius["Point"]["Latitude"], longitude = (double)radius["Point"]["Longitude"];
                Func<JObject, double> away = c => Distance(latitude, longitude, (double)c["Latitude"], (double)c["Longitude"]);
                caches = caches.Where(c => away(c) <= (double)radius["DistanceInMeters"]).OrderBy(away);
            }
            JToken hiddenBy = call.SelectToken("NotHiddenByUsers.UserNames");
            if (hiddenBy != null)
                caches = caches.Where(c => !hiddenBy.Values<string>().Contains((string)c["Owner"]));
            JToken foundBy = call.SelectToken("NotFoundByUsers.UserNames");
            if (foundBy != null)
                caches = caches.Where(c => !foundBy.Values<string>().Intersect(c["FoundBy"].Values<string>()).Any());
            JToken archived = call.SelectToken("GeocacheExclusions.Archived");
            if (archived != null)
                caches = caches.Where(c => (bool)c["Archived"] == (bool)archived);
            JToken available = call.SelectToken("GeocacheExclusions.Available");
            if (available != null)
                caches = caches.Where(c => (bool)c["Available"] == (bool)available);
            List<JObject> page = caches.Skip((int)call["StartIndex"]).Take((int)call["MaxPerPage"]).ToList();

            int maximum = (int)data["CacheLimit"];
            int count = (int?)user["FullCachesServed"] ?? 0;
            if (!(bool)call["IsLite"])
            {
                page = page.Take(Math.Max(0, maximum - count)).ToList();
                user["FullCachesServed"] = count += page.Count;
            }
            reply["Geocaches"] = new JArray(page.Select(c => Geocache(c, (bool)call["IsLite"])));
            reply["CacheLimits"] = new JObject { { "CachesLeft", maximum - count }, { "CurrentCacheCount", count }, { "MaxCacheCount", maximum } };
            return reply.ToString(Formatting.None);
        }

        private static JObject Geocache(JObject cache, bool lite)
        {
            JObject geocache = new JObject();
            foreach (string key in new string[] { "Code", "Name", "Latitude", "Longitude", "Archived", "Available" })
                geocache[key] = cache[key];
            geocache["Owner"] = new JObject { { "UserName", cache["Owner"] } };
            if (!lite)
            {
                geocache["LongDescription"] = cache["Description"];
                geocache["Images"] = cache["Images"];
            }
            return geocache;
        }

        /// <summary>Metres along the great circle.</summary>
        private static double Distance(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            double toRadians = Math.PI / 180;
            double a = Math.Pow(Math.Sin((latitude2 - latitude1) * toRadians / 2), 2)
                + Math.Cos(latitude1 * toRadians) * Math.Cos(latitude2 * toRadians) * Math.Pow(Math.Sin((longitude2 - longitude1) * toRadians / 2), 2);
            return 6371000 * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }

        /// <summary>
        /// Parses a multipart/form-data upload; the reply lists its fields and its file. The
        /// session cookie is set on every reply, and the reply holds the one that came back.
        /// </summary>
        private string Upload(HttpListenerRequest request, string body, HttpListenerResponse response)
        {
            string boundary = "--" + request.ContentType.Substring(request.ContentType.IndexOf("boundary=") + 9);
            Dictionary<string, string> upload = new Dictionary<string, string>();
            Cookie session = request.Cookies["session"];
            upload["cookie"] = session == null ? "" : session.Value;
            if (!body.EndsWith(boundary + "--"))
                throw new InvalidDataException("The body does not end with the closing boundary");
            foreach (string part in body.Substring(0, body.Length - boundary.Length - 2).Split(new string[] { boundary + "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int headerEnd = part.IndexOf("\r\n\r\n");
                string headers = part.Substring(0, headerEnd);
                string content = part.Substring(headerEnd + 4, part.Length - headerEnd - 6);
                string name = Between(headers, "name=\"", "\"");
                if (headers.Contains("filename=\""))
                {
                    upload["filename"] = Between(headers, "filename=\"", "\"");
                    upload["contenttype"] = headers.Substring(headers.IndexOf("Content-Type: ") + 14);
                    name = "file:" + name;
                }
                upload[name] = content;
            }
            response.SetCookie(new Cookie("session", Guid.NewGuid().ToString("N")));
            return JsonConvert.SerializeObject(upload);
        }

        private static string Between(string text, string start, string end)
        {
            int from = text.IndexOf(start) + start.Length;
            int to = text.IndexOf(end, from);
            return to < 0 ? null : text.Substring(from, to - from);
        }
    }
}

/*
 * Calls the Live API at GS_LIVE_URL over HTTP. Post and Get both go through SendData, and most API
 * methods build their JSON bodies by string concatenation from Config.GetAccessToken() and their
 * arguments, then deserialize the reply with JsonConvert. DownloadZippedFileAndSave streams a JSON
 * reply, cuts it down to the base64 value of its ZippedFile field and decodes that into a local
 * file piece by piece while reporting progress to the import form. On success, the field note
 * uploads mark matching FieldNotes rows as sent in the local SQL CE database. InitialViewState and
 * ExecutePostRequest share the instance's CookieManager, so cookies one stores are sent by the
 * other.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Security.Cryptography;
using System.Data.SqlServerCe;
using System.Runtime.InteropServices;
using Jaltevik.GeocachingAPI;

using Newtonsoft.Json;

namespace Jaltevik.Geocaching
{
    class Groundspeak
    {
        public static string GS_LIVE_URL = "https://api.groundspeak.com/LiveV5/geocaching.svc/";

        #region HttpRequest

        /// <summary>
        /// Assigned to ServicePointManager.CertificatePolicy before each response is fetched below.
        /// That property is static, so the policy also governs every later HTTPS request in the
        /// process.
        /// </summary>
        internal class ValidCertificatePolicy : ICertificatePolicy
        {
            public ValidCertificatePolicy()
            {
            }

            public bool CheckValidationResult(ServicePoint sPoint, System.Security.Cryptography.X509Certificates.X509Certificate cert, WebRequest wRequest, int certProb)
            {
                // Accept only certificates without validation problems
                return certProb == 0;
            }
        }


        /// <summary>
        /// Created once in the constructor and shared by the form requests of this instance.
        /// Cookies stored from one response are published on the next request.
        /// </summary>
        CookieManager cookieManager;

        #endregion HttpRequest

        /// <summary>
        /// Returns the whole response body decoded as UTF-8. Only POST writes a body, as JSON; for
        /// GET the data argument is ignored. An HTTP error status makes GetResponse throw a
        /// WebException, which is left to the caller.
        /// </summary>
        private string SendData(String method, String data, String url)
        {
            HttpWebRequest webRequest = (HttpWebRequest)System.Net.WebRequest.Create(url);
            webRequest.Method = method;
            byte[] bytes;
            if (method == "POST")
            {
                if (data != null)
                {
                    bytes = System.Text.Encoding.UTF8.GetBytes(data);
                }
                else
                {
                    // A null body still sends a POST, with Content-Length 0.
                    bytes = new byte[0];
                }
                webRequest.ContentType = "application/json";
                webRequest.Accept = "application/json";
                webRequest.ContentLength = bytes.Length;
                Stream outputStream = webRequest.GetRequestStream();
                outputStream.Write(bytes, 0, bytes.Length);
                outputStream.Close();
            }
            System.Net.ServicePointManager.CertificatePolicy = new ValidCertificatePolicy();
            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
            Encoding enc = System.Text.Encoding.UTF8;
            StreamReader loResponseStream = new StreamReader(webResponse.GetResponseStream(), enc);
            String result = loResponseStream.ReadToEnd();
            loResponseStream.Close();
            webResponse.Close();

            return result;
        }

        public string Post(String data, String url)
        {
            return SendData("POST", data, url);
        }

        public string Get(String url)
        {
            return SendData("GET", "", url);
        }

        public void DownloadZippedFileAndSave(String url,String localFile,FormImportPocketQuery formInputPocketQuery)
        {
            HttpWebRequest webRequest = (HttpWebRequest)System.Net.WebRequest.Create(url);
            webRequest.Method = "GET";

            System.Net.ServicePointManager.CertificatePolicy = new ValidCertificatePolicy();

            HttpWebResponse webResponse = (HttpWebResponse)webRequest.GetResponse();
            Encoding enc = System.Text.Encoding.UTF8;
            StreamReader loResponseStream = new StreamReader(webResponse.GetResponseStream(), enc);

            Char[] read = new Char[1024];
            int count;

            FileStream file;
            if (File.Exists(localFile))
            {
                // An existing file is truncated, so a repeated download of the same query
                // overwrites it instead of appending.
                file = new FileStream(localFile,FileMode.Truncate);
            }
            else
            {
                file = new FileStream(localFile,FileMode.CreateNew);
            }


            long numBytes = 0;   
            // firstString is the JSON key plus the opening quote of its value. lastString is the
            // quote that closes the base64 text.
            String firstString = "\"ZippedFile\":\"";
            String lastString = "\"";
            String overlap= "";
            int total=0;

            try
            {
                // total is the reply size in KB and is used only for progress messages. The first
                // chunk adjusts it for the JSON prefix that is cut away.
                total = (int)(webResponse.ContentLength/1024);
                while ((count = loResponseStream.Read(read, 0, read.Length)) > 0)
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append(overlap);
                    builder.Append(read, 0, count);
                    // Backslashes are dropped because JSON may write '/' as '\/', and '/' is a
                    // base64 character.
                    builder.Replace("\\", "");
                    
                    // This branch runs while numBytes is still zero. That is normally only the
                    // first chunk, but also any later chunk if the first left fewer than 4 base64
                    // characters.
                    if (numBytes == 0)
                    {
                        total -= (builder.Length/1024);
                        // Removes everything up to and including the key and its opening quote.
                        // For example, {"ZippedFile":"abcd... becomes abcd...
                        builder.Remove(0, builder.ToString().LastIndexOf(firstString) + firstString.Length);                        
                        total += (builder.Length/1024);
                    }
                    else
                    {
                        int pos = builder.ToString().LastIndexOf(lastString);
                        if (pos != -1)
                        {
                            // Cuts the closing quote and the rest of the JSON after it, so only
                            // base64 text remains in the last chunk.
                            builder.Remove(pos, builder.ToString().Length - pos);
                        }
                    }
                    // Base64 decodes only in groups of 4 characters, so the remainder is carried
                    // in overlap to the front of the next chunk. For example, 1023 characters give
                    // erg = 3: 1020 are decoded now and 3 wait.
                    int erg = builder.Length % 4;
                    if (erg > 0)
                    {
                        overlap = builder.ToString().Substring(builder.Length - erg, erg);
                        builder.Remove(builder.Length - erg, erg);
                    }
                    else
                    {
                        overlap = "";
                    }
                    numBytes += builder.Length;
                    int loaded =(int) (numBytes / 1024);
                    // Progress is reported when the loaded KB count is a multiple of step, about
                    // every fiftieth of total. For example, total 5000 gives step 100. A chunk
                    // adds under 1 KB, so several chunks in a row can report the same value.
                    int step = total / 50;
                    if (step == 0)
                    {
                        step = 1;
                    }
                    if ((loaded % step)==0)
                    {
                        formInputPocketQuery.ProgressChanged(String.Format("Download: {0} of {1} kBytes", loaded, total),loaded,total);

                    }
                    // Each chunk decodes on its own only because its length was trimmed to a
                    // multiple of 4 and it holds no JSON characters.
                    byte[] b = Convert.FromBase64String(builder.ToString());

                    file.Write(b, 0, b.Length);

                }               

            }
            finally
            {
                // never forget to close your streams
                file.Close();
                loResponseStream.Close();
                webResponse.Close();
            }
        }

        /// <summary>
        /// Decodes a base64-encoded string
        /// </summary>
        public static String DecodeFrom64(String encodedData)
        {
            // The bytes become text through the system default code page, not UTF-8.
            byte[] encodedDataAsBytes = System.Convert.FromBase64String(encodedData);
            return System.Text.Encoding.Default.GetString(encodedDataAsBytes, 0, encodedDataAsBytes.Length);
        }
        /// <summary>
        /// Returns a JSON date literal in the \/Date(ms)\/ form; the verbatim string keeps the
        /// backslashes, which JSON reads as escaped slashes. The milliseconds count from the Unix
        /// epoch to date, plus 28800000 minus the local UTC offset at that date. For example, a
        /// local offset of 2 h (7200000 ms) adds 21600000 ms.
        /// </summary>
        public static string GetUTCDate(DateTime date)
        {
            long milliseconds = 0;
                    
            TimeSpan t = date - new DateTime(1970, 1, 1);
            milliseconds = Convert.ToInt64(t.TotalMilliseconds);

            long zoneOffset = 28800000 - Convert.ToInt64(TimeZone.CurrentTimeZone.GetUtcOffset(date).TotalMilliseconds);
                    
            milliseconds += zoneOffset;

            return @"\/Date(" + milliseconds + @")\/";
        }

        public Groundspeak()
        {
            cookieManager = new CookieManager();
        }

        /// <summary>
        /// Makes no request and returns true only when Config holds a non-empty access token.
        /// </summary>
        public bool Login()
        {

            String accessToken = Config.GetAccessToken();
            return ((accessToken.Length > 0));
        }

        /// <summary>
        /// Lädt eine einzelne Pocket Query herunter.
        /// </summary>
        public void DownloadSinglePocketQuery(PQData pocketQuery, FormImportPocketQuery formInputPocketQuery)
        {
            string accessToken = Config.GetAccessToken();
            // The file name joins the query name with its last generation time, so each generation
            // gets its own .zip in the PocketQueryFolder setting. Unlike the other API calls, this
            // method catches no errors, so they reach the caller.
            string zipFileName = Config.GetString("PocketQueryFolder") + @"\" + pocketQuery.Name + "_" + pocketQuery.DateLastGenerated.ToString("yyyyMMddHHmmss")+".zip";
            DownloadZippedFileAndSave(
                GS_LIVE_URL + "GetPocketQueryZippedFile?format=json&AccessToken=" + accessToken + "&PocketQueryGuid=" + pocketQuery.GUID,
                zipFileName, formInputPocketQuery);
        }

        public GetPocketQueryListResponse GetPocketQueryList()
        {
            string accessToken = Config.GetAccessToken();
            try
            {
                // Any failure in the request or in deserializing ends in the catch and returns
                // null, so callers must check for null.
                string response = Get(GS_LIVE_URL + "GetPocketQueryList?format=json&AccessToken=" + accessToken);
                GetPocketQueryListResponse json = JsonConvert.DeserializeObject<GetPocketQueryListResponse>(response);
                
                return json;
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
            return null;
        }

        /// <summary>
        /// Maps a display key to each image of the cache. Images under the log-image URL prefix are
        /// skipped unless includingNonContentBodyImages is set, and are flagged isContentBodyImage
        /// = false when kept. If the SpoilersDescriptionTags setting is non-empty, only keys that
        /// contain one of its semicolon-separated tags are kept. An error returns whatever was
        /// collected before it.
        /// </summary>
        public Dictionary<string,ImageLink> GetAllImageLinks(string GcCode, bool includingNonContentBodyImages)        
        {
            Dictionary<string, ImageLink> result = new Dictionary<string, ImageLink>();
            try
            {
                string accessToken = Config.GetAccessToken();
                string response = Get(GS_LIVE_URL + "GetImagesForGeocache?format=json&AccessToken=" + accessToken+"&CacheCode="+GcCode);
                GetImagesForGeocacheResponse json = JsonConvert.DeserializeObject<GetImagesForGeocacheResponse>(response);
                String spoilerQuery = Config.GetString("SpoilersDescriptionTags");
                String[] searchPattern = spoilerQuery.Split(';');
                if ((json!=null)&&(json.Images != null))
                {
                    foreach (ImageData image in json.Images)
                    {
                        if(includingNonContentBodyImages || (!image.Url.StartsWith(@"http://img.geocaching.com/gc/cache/log/")))
                        {
                        
                            ImageLink imageLink = new ImageLink();
                            imageLink.uri = new Uri(image.Url);
                            imageLink.isContentBodyImage = true;
                            if (image.Url.StartsWith(@"http://img.geocaching.com/gc/cache/log/"))
                            {
                                imageLink.isContentBodyImage = false;
                            }
                            int counter = 1;
                            string key = image.Name;
                            // The key falls back from Name to Description, then to the image GUID,
                            // each time the previous one is empty.
                            if (key.Length == 0)
                            {
                                key = image.Description;
                            }
                            if (key.Length == 0)
                            {
                                key = image.ImageGuid.ToString();
                            }
                            // A duplicate key gets a counter appended to Name, not to the fallback
                            // key. For example, two images named Map give Map and Map1, while two
                            // unnamed images give the GUID or description, then 1.
                            while (result.ContainsKey(key))
                            {
                                key = image.Name + counter.ToString();
                                counter++;
                            }
                            if (spoilerQuery != "")
                            {
                                // check if one of the spoiler-tags is found, else nothing is added
                                for (int i = 0; i < searchPattern.Length; i++)
                                {
                                    // The match is case-insensitive, runs on the HTML-decoded key
                                    // rather than the description, and keeps the image at the
                                    // first tag that matches. For example, tags spoiler;hint keep
                                    // Spoiler 1 and drop Map. A trailing semicolon yields an empty
                                    // tag, which matches every key.
                                    if (HttpUtility.HtmlDecode(key.ToLower()).IndexOf(searchPattern[i].ToLower()) >= 0)// kommt das Suchwort in der Beschreibung vor?
                                    {
                                        result.Add(key, imageLink);
                                        break;
                                    }
                                } // end for i
                            } // end if length !=0
                            else
                            {
                                result.Add(key, imageLink);
                            }
                        } // end is not standard spoiler url 
                    }
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
            return result;
        }

        /// <summary>get numbers of all caches found like on groundspeak-website (CacheCount - User "Caches Found")</summary>
        public int GetCachesFound()
        {
            // Stays -1 unless the reply parses and its status code is 0. A reply without Status
            // throws while its code is read, and the catch leaves -1.
            int result = -1;
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            // The body holds only the token and an empty ProfileOptions object.
            jsonReq = "{";
            jsonReq += "\"AccessToken\":\"" + accessToken +"\",";
            jsonReq += "\"ProfileOptions\":{";

            jsonReq += "}";
            jsonReq += "}";

            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "GetYourUserProfile?format=json");
                GetUserProfileResponse json = JsonConvert.DeserializeObject<GetUserProfileResponse>(response);
                if ((json != null) && (json.Status.StatusCode==0))
                {
                    result = Convert.ToInt32(json.Profile.User.FindCount);
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
            return result;
        }

        public static string Enquote(string s)
        {
            if (s == null || s.Length == 0) return "";
            char c;
            int      i;
            int      len     = s.Length;
            StringBuilder   sb      = new StringBuilder(len + 4);
            for (i = 0; i < len; i += 1) {
                c = s[i];
                if ((c == '\\') || (c == '\"')) {
                    sb.Append('\\');
                    sb.Append(c);
                }
                else if (c == '\b')
                    sb.Append("\\b");
                else if (c == '\t')
                    sb.Append("\\t");
                else if (c == '\n')
                    sb.Append("\\n");
                else if (c == '\f')
                    sb.Append("\\f");
                else if (c == '\r')
                    sb.Append("\\r");
                else {
                    if (c < ' ') {
                        string t = "000" + ((int)c).ToString("X");
                        sb.Append("\\u" + t.Substring(t.Length - 4));
                    } else {
                        sb.Append(c);
                    }
                }
            }
            return sb.ToString();

        }

        /// <summary>
        /// Sends the note as a field note that is not promoted to a log. If the reply is not status
        /// 0, the same body is posted exactly once more, after a 30-second wait when the status was
        /// 2. On success, the FieldNotes row with this Id is marked SentOnline. The method returns
        /// false if both attempts fail or anything throws.
        /// </summary>
        public bool UploadFieldNote(string cacheCode, int wptLogTypeId, DateTime dateLogged, string note,long Id)
        {
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            jsonReq = "{";            
            jsonReq = jsonReq + "\"AccessToken\":\"" + accessToken + "\",";            
            jsonReq = jsonReq + "\"CacheCode\":\"" + cacheCode + "\",";
            jsonReq = jsonReq + "\"WptLogTypeId\":" + wptLogTypeId + ",";
            // Only the note passes through Enquote; cacheCode and the token are inserted into the
            // JSON as given.
            jsonReq = jsonReq + "\"UTCDateLogged\":\"" + GetUTCDate(dateLogged) + "\",";
            jsonReq = jsonReq + "\"Note\":\"" + Enquote(note) + "\",";
            jsonReq += "\"PromoteToLog\":false,";
            jsonReq += "\"FavoriteThisCache\":false";
            jsonReq += "}";
            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "CreateFieldNoteAndPublish?format=json");
                CreateFieldNoteAndPublishResponse json = JsonConvert.DeserializeObject<CreateFieldNoteAndPublishResponse>(response);
                if ((json != null) && (json.Status.StatusCode == 0))
                {
                    SqlCeCommand updateCommand;

                    updateCommand = new SqlCeCommand("update FieldNotes SET SentOnline = 1 WHERE Id = @Id ", Database.FieldNotes.Connection);
                    updateCommand.Parameters.Add("@Id", System.Data.DbType.Int64).Value = Id;
                    updateCommand.ExecuteNonQuery();
                    updateCommand.Dispose();

                    return true;
                }
                else if ((json != null) && (json.Status.StatusCode == 2))
                {
                    // Sleep blocks the calling thread for the whole 30 seconds before the retry.
                    Thread.Sleep(30000);
                }
                // try again
                response = Post(jsonReq, GS_LIVE_URL + "CreateFieldNoteAndPublish?format=json");
                CreateFieldNoteAndPublishResponse json2 = JsonConvert.DeserializeObject<CreateFieldNoteAndPublishResponse>(response);
                if ((json2 != null) && (json2.Status.StatusCode == 0))
                {
                    SqlCeCommand updateCommand;

                    updateCommand = new SqlCeCommand("update FieldNotes SET SentOnline = 1 WHERE Id = @Id ", Database.FieldNotes.Connection);
                    updateCommand.Parameters.Add("@Id", System.Data.DbType.Int64).Value = Id;
                    updateCommand.ExecuteNonQuery();
                    updateCommand.Dispose();
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                exc.ToString();
                return false;
            }
            
        }

        /// <summary>
        /// Sends the same request as UploadFieldNote with PromoteToLog true and no retry. The local
        /// row is found by cache code and exact logged time instead of an Id, so every FieldNotes
        /// row with that pair is marked sent.
        /// </summary>
        public bool UploadFieldNoteAndLog(string cacheCode, int wptLogTypeId, DateTime dateLogged, string note)
        {
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            jsonReq = "{";            
            jsonReq = jsonReq + "\"AccessToken\":\"" + accessToken + "\",";
            jsonReq = jsonReq + "\"CacheCode\":\"" + cacheCode + "\",";
            jsonReq = jsonReq + "\"WptLogTypeId\":" + wptLogTypeId + ",";
            jsonReq = jsonReq + "\"UTCDateLogged\":\"" + GetUTCDate(dateLogged) + "\",";
            jsonReq = jsonReq + "\"Note\":\"" + Enquote(note) + "\",";
            jsonReq += "\"PromoteToLog\":true,";
            jsonReq += "\"FavoriteThisCache\":false";
            jsonReq += "}";
            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "CreateFieldNoteAndPublish?format=json");
                CreateFieldNoteAndPublishResponse json = JsonConvert.DeserializeObject<CreateFieldNoteAndPublishResponse>(response);
                if ((json != null) && (json.Status.StatusCode == 0))
                {
                    SqlCeCommand updateCommand;

                    updateCommand = new SqlCeCommand("update FieldNotes SET SentOnline = 1 WHERE GcCode = @GcCode AND Timestamp = @timestamp ", Database.FieldNotes.Connection);
                    updateCommand.Parameters.Add("@GcCode", System.Data.DbType.String).Value = cacheCode;
                    updateCommand.Parameters.Add("@timestamp", System.Data.DbType.DateTime).Value = dateLogged;
                    updateCommand.ExecuteNonQuery();
                    updateCommand.Dispose();

                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                exc.ToString();
                return false;
            }
        }

        /// <summary>
        /// Returns the profile only when the reply parses with status 0; failures and other
        /// statuses give null.
        /// </summary>
        public GetUserProfileResponse GetYourUserProfile()
        {
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            jsonReq = "{";
            jsonReq = jsonReq + "\"AccessToken\":\"" + accessToken + "\",";
            jsonReq += "\"ProfileOptions\":{";
            
            jsonReq += "}";
            jsonReq += "}";

            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "GetYourUserProfile?format=json");
                GetUserProfileResponse json = JsonConvert.DeserializeObject<GetUserProfileResponse>(response);
                if ((json != null) && (json.Status.StatusCode == 0))
                {
                    return json;
                }
            }
            catch (Exception exc)
            {
                exc.ToString();
            }
            return null;
        }

        /// <summary>
        /// distance is taken in kilometres and sent in metres, so 5 becomes 5000. Any comma in the
        /// coordinate text is replaced by a dot, so a culture with a decimal comma still yields
        /// JSON numbers.
        /// </summary>
        public GetGeocacheDataResponse SearchForGeocaches(int startIdx, int maxPerPage,int distance,double latitude, double longitude,Boolean available, Boolean excludeFounds,Boolean excludeHides, bool fullDetails)
        {
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            jsonReq = "{";
            jsonReq = jsonReq + "\"AccessToken\":\"" + accessToken + "\",";
            // IsLite is the inverse of fullDetails, written as lowercase true or false for JSON.
            jsonReq = jsonReq + "\"IsLite\":" + (!fullDetails).ToString().ToLower() + ",";
            jsonReq = jsonReq + "\"StartIndex\":" + startIdx + ",";
            jsonReq = jsonReq + "\"MaxPerPage\":" + maxPerPage + ",";
            jsonReq = jsonReq + "\"PointRadius\":{";
            jsonReq = jsonReq + "\"DistanceInMeters\":" + (distance * 1000) + ",";
            jsonReq = jsonReq + "\"Point\":{";
            jsonReq = jsonReq + "\"Latitude\":" + latitude.ToString().Replace(",", ".") + ",";
            jsonReq = jsonReq + "\"Longitude\":" + longitude.ToString().Replace(",", ".");
            jsonReq = jsonReq + "}";
            jsonReq = jsonReq + "},";


            // Both user filters send the GcLogin setting as their only user name. Each block ends
            // with a comma because GeocacheExclusions always follows.
            if (excludeHides)
            {
                jsonReq = jsonReq +  "\"NotHiddenByUsers\":{";
                jsonReq = jsonReq + "\"UserNames\":[\"" + Config.GetString("GcLogin") + "\"]";
                jsonReq = jsonReq + "},";
            }

            if (excludeFounds)
            {
                jsonReq = jsonReq + "\"NotFoundByUsers\":{";
                jsonReq = jsonReq + "\"UserNames\":[\"" + Config.GetString("GcLogin") + "\"]";
                jsonReq = jsonReq + "},";
            }

            jsonReq = jsonReq + "\"GeocacheExclusions\":{";
            jsonReq = jsonReq + "\"Archived\":false,";

            // Archived caches are always excluded. The Available filter is added only when
            // available is true, so false adds no filter.
            if(available)
            {
                jsonReq = jsonReq + "\"Available\":" + available.ToString().ToLower();
            }
            jsonReq = jsonReq + "}";
            jsonReq = jsonReq + "}";



            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "SearchForGeocaches?format=json");
                GetGeocacheDataResponse json = JsonConvert.DeserializeObject<GetGeocacheDataResponse>(response);
                return json;

            }
            catch (Exception exc)
            {
                exc.ToString();
                return null;
            }
        }


        /// <summary>
        /// Looks up one cache by its code as a search page of at most one result. Errors return
        /// null.
        /// </summary>
        public GetGeocacheDataResponse SearchForGeocaches(string gcCode, bool fullDetails)
        {
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            jsonReq = "{";
            jsonReq = jsonReq + "\"AccessToken\":\"" + accessToken + "\",";
            jsonReq = jsonReq + "\"IsLite\":" + (!fullDetails).ToString().ToLower() + ",";
            jsonReq = jsonReq + "\"StartIndex\":0" + ",";
            jsonReq = jsonReq + "\"MaxPerPage\":1" + ",";
            jsonReq = jsonReq + "\"CacheCode\":{";
            jsonReq = jsonReq + "\"CacheCodes\":[\"" + gcCode + "\"]";
            jsonReq = jsonReq + "},";
            jsonReq = jsonReq + "}";

            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "SearchForGeocaches?format=json");
                GetGeocacheDataResponse json = JsonConvert.DeserializeObject<GetGeocacheDataResponse>(response);
                return json;

            }
            catch (Exception exc)
            {
                exc.ToString();
                return null;
            }
        }

        /// <summary>
        /// Sends the smallest possible search, in lite mode, for one code and one result. The
        /// caller gets the whole reply, or null on any error.
        /// </summary>
        public GetGeocacheDataResponse GetAPILimits()
        {
            string accessToken = Config.GetAccessToken();
            string jsonReq = "";
            jsonReq = "{";
            jsonReq = jsonReq + "\"AccessToken\":\"" + accessToken + "\",";
            jsonReq = jsonReq + "\"IsLite\":" + "true" + ",";
            jsonReq = jsonReq + "\"StartIndex\":0" + ",";
            jsonReq = jsonReq + "\"MaxPerPage\":1" + ",";
            jsonReq = jsonReq + "\"CacheCode\":{";
            // use not existing GCCode to avoid query to much data
            jsonReq = jsonReq + "\"CacheCodes\":[\"GCZZZZZ\"]";
            jsonReq = jsonReq + "},";
            jsonReq = jsonReq + "}";

            try
            {
                string response = Post(jsonReq, GS_LIVE_URL + "SearchForGeocaches?format=json");
                GetGeocacheDataResponse json = JsonConvert.DeserializeObject<GetGeocacheDataResponse>(response);
                return json;

            }
            catch (Exception exc)
            {
                exc.ToString();
                return null;
            }
        }


        /// <summary>
        /// Returns the text that starts one character after lowerBound and runs up to the next
        /// upperBound. For example, value="abc" with bounds value= and a quote skips the opening
        /// quote at index 6 and returns abc.
        /// </summary>
        private static string GetStringSegment(string input, string lowerBound, string upperBound)
        {
            int lower = input.IndexOf(lowerBound) + lowerBound.Length + 1;
            int upper = input.IndexOf(upperBound, lower);
            int length = upper - lower;
            return input.Substring(lower, length);
        }


        /// <summary>
        /// Fetches an HTML page, sending the stored cookies and saving any new ones. Returns the
        /// value of the first line that contains __VIEWSTATE, or "not found" when no line does.
        /// </summary>
        private string InitialViewState(string url)
        {
            string result = "not found";
            HttpWebRequest session = (HttpWebRequest)WebRequest.Create(url);
            session.Method = "GET";
            session.Accept = "text/html";
            session.AllowAutoRedirect = true;
            session.ContentType = "application/x-www-form-urlencoded";
            session.Timeout = 15000;
            session.Proxy = Global.Proxy;
            // Publish cookies.
            this.cookieManager.PublishCookies(session);
            // Go.
            HttpWebResponse response = (HttpWebResponse)session.GetResponse();
            this.cookieManager.StoreCookies(response);
            // Get response stream.
            Stream stream = response.GetResponseStream();
            StreamReader responseReader = new StreamReader(stream);
            // Read lines.
            String line;
            while ((line = responseReader.ReadLine()) != null)
            {
                if (line.IndexOf("__VIEWSTATE") != -1)
                {
                    // This works only when the value attribute is on the same line as __VIEWSTATE.
                    result = GetStringSegment(line, "value=", "\"");
                    break;
                }
            }

            // Cleanup.
            responseReader.Close();
            stream.Close();
            return result;
        }

        /// <summary>executes a post-request with formular-data that contains the elements of postData and the file fileToUpload</summary>
        public string ExecutePostRequest(Uri url, Dictionary<string, string> postData, Dictionary<string, string> postData2,FileInfo fileToUpload, string fileMimeType, string fileFormKey)
        {

            // Stays empty when fileToUpload is null, because nothing is sent in that case.
            string result = "";


            if (fileToUpload != null)
            {
                //calculate contentlength

                long contentLength = 607;
                if (Config.GetBool("FieldnotesUploadAll"))
                {
                    contentLength = contentLength - 89; // without log field (89 character)
                }

                // The rest of the length is the character counts of every key and value in both
                // dictionaries, plus the MIME type, form key, file name and file size.
                // ContentLength is set before any writing, so any change to what the writers emit
                // must be matched here.
                foreach (string key in postData.Keys)
                {
                    contentLength += key.Length + postData[key].Length;

                }
                foreach (string key in postData2.Keys)
                {
                    contentLength += key.Length + postData2[key].Length;

                }
                contentLength += fileMimeType.Length;
                contentLength += fileFormKey.Length;
                contentLength += fileToUpload.Name.Length;
                contentLength += fileToUpload.Length;



                //open a webrequest to the url

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url.AbsoluteUri);
                request.Method = "POST";
                request.Accept = "text/html";
                request.Referer = url.AbsoluteUri;
                request.AllowAutoRedirect = true;
                request.KeepAlive = true;
                request.Timeout = 15000;


                request.Proxy = Global.Proxy;

                // ContentLength must be set before GetRequestStream, and the bytes written
                // afterwards must add up to exactly this value.
                request.ContentLength = contentLength;

                // Publish cookies.
                this.cookieManager.PublishCookies(request);

                // Write POST data.
                string boundary = DictionaryExtensions.CreateFormDataBoundary();
                // The same boundary must separate every part and form the footer; otherwise the
                // server cannot split the body.
                request.ContentType = "multipart/form-data; boundary=" + boundary;
                // Build a string version of your footer w/ the proper boundary text in and write it into the stream after your other content is written
                byte[] bytesFooter = System.Text.Encoding.UTF8.GetBytes("--" + boundary + "--");
                Stream requestStream = request.GetRequestStream();

                //write the content of postData into the mutipart-form

                DictionaryExtensions.WriteMultipartFormData(postData, requestStream,boundary);

                // The file part sits between the two dictionaries, so the body carries the
                // postData fields, then the file, then the postData2 fields.
                fileToUpload.WriteMultipartFormData( requestStream,boundary, fileMimeType, fileFormKey);

                DictionaryExtensions.WriteMultipartFormData(postData2, requestStream, boundary);


                // The footer, the boundary between double dashes, closes the multipart body after
                // the last part.
                requestStream.Write(bytesFooter, 0, bytesFooter.Length);

                requestStream.Close();


                // The response cookies are stored so that later requests from this instance send
                // them.
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    //read the result-content
                    this.cookieManager.StoreCookies(response);
                    StreamReader stream;
                    using (stream = new StreamReader(response.GetResponseStream()))
                    {
                        result = stream.ReadToEnd();

                    }
                }
            }



            return result;
        }

    }
}

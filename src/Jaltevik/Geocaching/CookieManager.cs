using System.Net;

namespace Jaltevik.Geocaching
{
    /// <summary>
    /// Keeps the cookies that the server set and sends them back with the next requests.
    /// </summary>
    class CookieManager
    {
        private CookieContainer cookies = new CookieContainer();

        public void PublishCookies(HttpWebRequest request)
        {
            request.CookieContainer = cookies;
        }

        public void StoreCookies(HttpWebResponse response)
        {
            cookies.Add(response.Cookies);
        }
    }
}

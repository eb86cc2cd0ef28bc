/*
 * Calls a web API on one server, building each address from a controller, an action and an object
 * whose public properties become query parameters. GET and POST both send through a request made
 * by bbWeb.CreateHttpWebRequest, accept gzip or deflate compressed replies, and return the whole
 * response body as text. POST writes its body before asking for the response. Neither method
 * catches errors, so a failed request surfaces as an exception from the awaited task.
 */
using lornerex.IO;
#region ---------- Usings ----------
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
#endregion

namespace lornerex
{
    /// <summary>
    /// Класс для работы с WebApi сервера lornerex. Т.е. обращаетсь с приложения из браузера на сервер наподобии REST
    /// </summary>
    public class bbMVC_WAPI
    {
#region ---------- Supported Methods ----------

        /// <summary>
        /// Builds Server, then "/controller", then "/action", then a query string; with Server
        /// "srv", action "Get", controller "Items" and new { id = 5, q = "a b" } it gives
        /// srv/Items/Get?id=5&amp;q=a+b. Names and values are URL-encoded, a null value is written
        /// as the text null, and a null controller or action is left out.
        /// </summary>
        public string PrepareAddress(string action = null, string controller = null, object routeValues = null)
        {
            StringBuilder addrString = new StringBuilder(Server);

            if (controller != null)
                addrString.Append("/" + controller);

            if (action != null)
                addrString.Append("/" + action);

            if (routeValues != null)
            {
                Boolean first = true;
                foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(routeValues))
                {
                    if (first)
                    {
                        addrString.Append("?");
                        first = false;
                    }
                    else
                        addrString.Append("&");

                    addrString.Append(HttpUtility.UrlEncode(prop.Name));
                    addrString.Append("=");
                    object val = prop.GetValue(routeValues);
                    if (val == null)
                        addrString.Append("null");
                    else
                        addrString.Append(HttpUtility.UrlEncode(val.ToString()));
                }
            }

            return addrString.ToString();
        }

        public async Task<string> GET(string action, string controller, object routeValues = null)
        {
            HttpWebRequest request = bbWeb.CreateHttpWebRequest(PrepareAddress(action, controller, routeValues), true);
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

            // The reply body is decoded as UTF-8 whatever charset the response declares.
            using (HttpWebResponse response = (HttpWebResponse)(await request.GetResponseAsync()))
            using (Stream dataStream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(dataStream, Encoding.UTF8))
                return await reader.ReadToEndAsync();
        }

        public async Task<string> POST(string action, string controller, string data, object routeValues = null)
        {
            String addr = PrepareAddress(action, controller, routeValues);
            HttpWebRequest request = bbWeb.CreateHttpWebRequest(addr, true);
            request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
            request.ContentType = "application/json;";
            request.Method = "POST";
            // The body must be written and its stream closed before GetResponseAsync, which sends
            // the request and waits for the reply.
            using (Stream dataStream = request.GetRequestStream())
            using (StreamWriter writer = new StreamWriter(dataStream, Encoding.UTF8))
            {
                await writer.WriteAsync(data);
            }

            using (HttpWebResponse response = (HttpWebResponse)(await request.GetResponseAsync()))
            using (Stream dataStream = response.GetResponseStream())
            using (StreamReader reader = new StreamReader(dataStream))
                return await reader.ReadToEndAsync();
        }
#endregion
#region ---------- Props -----------
        /// <summary>
        /// Base address that PrepareAddress puts in front of every path; it is empty until set.
        /// </summary>
        private String _Server = "";
        public String Server { get { return _Server; } 
            set { _Server = value; } 
        }
#endregion
        public bbMVC_WAPI(String server)
        {
            _Server = server;
        }
    }

}

using System;
using Newtonsoft.Json;
using System.Text;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace lornerex
{
  namespace Web
  {
 
    /// <summary>
    /// The <c>bbWebClient</c> class specialized client for lornerex's JSON API
    /// </summary>
    public class bbWebJapiClientX : bbWebClient
    {
      /// <summary>
      /// Creates a new instance of <c>bbWebClient</c>
      /// </summary>
      public bbWebJapiClientX() : base()
      {
      }

      /// <summary>
      /// Creates a new instance of <c>bbWebJapiClientX</c> with base host to complete uris
      /// </summary>
      public bbWebJapiClientX(string host) : base(host)
      {
      }

      /// <summary>
      /// Posts request serialized to JSON to specified url address and returns deserialized response
      /// </summary>
      public output Call<input, output>(string uri, input request) where input : class where output : class
      {
        // complete uri
        uri = CompleteUri(uri);

        // serialize request and post it
        string json = JsonConvert.SerializeObject(request);
        // A null request is serialized as the JSON literal null and still posted.
        var task = HttpClient.PostAsync(uri, new StringContent(json, Encoding.UTF8, bbLANG.Str_JAPI_CONTENT_TYPE));

        // read response
        string response = null;
        // Result blocks the calling thread, and a timeout or transport failure arrives wrapped in
        // AggregateException.
        using (var msg = task.Result)
        {
          // The body is read before the status check so that failure details can be put into the
          // exception.
          response = msg.Content.ReadAsStringAsync().Result;
          if (!msg.IsSuccessStatusCode)
          {
            if (response != null)
            {
              throw new Exception(bbLANG.Error_JAPI_CALL_FAILED + msg.ReasonPhrase + bbLANG.Str_JAPI_ERROR_DETAILS + response);
            }
            throw new Exception(bbLANG.Error_JAPI_CALL_FAILED + msg.ReasonPhrase);
          }
        }

        // deserialize response
        return JsonConvert.DeserializeObject<output>(response);
      }

    }
  }
}

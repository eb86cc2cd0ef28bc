using lornerex.IO;
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Runtime.CompilerServices;

namespace lornerex.Web
{
  /// <summary>
  /// The <c>bbWebClient</c> class is a base class for web browser/client whose main task is
  /// getting web pages/data from internet.
  /// 
  /// It encapsulates several object from <c>System.Net.Http</c> namespace in order to automatically release them
  /// when the <c>Dispose</c> method is called.
  /// 
  /// This type of class can be shared or can be one instance per call.
  /// In order to prepare the class for requests (urls) to multiple hosts/sites please use the <c>CompleteUri</c> method
  /// which transforms url to an absolute one.
  /// </summary>
  public class bbWebClient : IDisposable
  {
    // any IDisposable - dispose it

    /// <summary>
    /// Base http client instance
    /// </summary>
    public HttpClientHandler HttpClientHandler { get; private set; }

    /// <summary>
    /// Http client - create it from HttpClientHandler
    /// </summary>
    public HttpClient HttpClient { get; private set; }

    // host complementer set

    /// <summary>
    /// Base host where the client connect (for example: site http address) and complement them with /<c>CompleteUri(uri)</c> method.
    /// See calling method description to get an absolute url from a relative one.
    /// </summary>
    public string Host { get; set; }

    // constructors

    /// <summary>
    /// Creates a new <c>bbWebClient</c> - NEW
    /// </summary>
    public bbWebClient()
    {
      // create base http client

      HttpClientHandler = new HttpClientHandler();
      // Credentials are not sent until a server challenges for them, so a protected resource costs
      // one extra round trip.
      HttpClientHandler.PreAuthenticate = false;

      // create http client itself

      HttpClient = new HttpClient(HttpClientHandler);
      // Every request made through this client carries a no-cache directive.
      HttpClient.DefaultRequestHeaders.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue() { NoCache = true };
      // A request that runs past 10 seconds fails with a TaskCanceledException.
      HttpClient.Timeout = TimeSpan.FromSeconds(10);
    }

    // constructors

    /// <summary>
    /// Creates a new <c>bbWebClient</c> - NEW
    /// </summary>
    /// <param name="host">Base host url to complete uris by absolute ones
    /// </param>
    public bbWebClient(string host) : this()
    {
      Host = host;
    }

    /// <summary>
    /// Completes url to an absolute one
    /// </summary>
    public string CompleteUri(string uri)
    {
      // A null Host returns the uri unchanged. With Host set, a null uri throws from StartsWith,
      // and an absolute uri still gets Host prepended, so pass only relative paths.
      if (Host != null)
      {
        // protocol
        if (uri.StartsWith(bbWeb.PROTO_SHORT))
        {
          // The uri already starts with the separator, so it is only appended to Host.
          uri = Host + uri;
        }
        // request
        else
        {
          // The separator is inserted so that Host and path do not run together.
          uri = Host + bbWeb.PROTO_SHORT + uri;
        }
      }
      return uri;
    }

    /// <summary>
    /// Gets response for url address
    /// </summary>
    public async Task<System.Net.Http.HttpResponseMessage> GetResponseAsync(string uri)
    {
      // complet uri
      if (Host != null) uri = CompleteUri(uri);

      // make http request
      var msg = await HttpClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);

      // validate response
      if (!msg.IsSuccessStatusCode)
      {
        // get error details
        string error = bbLANG.Str0038_UNKNOWN_COMM_ERROR;
        // The body is read only for the error text; any failure while reading it is swallowed so
        // the status error is still the one raised.
        try
        {
          var tmp = msg.Content.ReadAsStringAsync().Result;
          if (tmp != null) error = tmp;
        }
        catch { }
        // dispose msg
        msg.Dispose();
        // error
        throw new Exception(bbLANG.Error0110_COMMUN_ERROR + msg.ReasonPhrase + "]: " + error);
      }

      // exit
      return msg;
    }

    /// <summary>
    /// Gets UTF8 string content from specified url address
    /// </summary>
    public async Task<string> Get_UTF8Async(string uri)
    {
      // ResponseHeadersRead leaves the body unread, so the message must stay alive until the
      // content has been read.
      using (var msg = await GetResponseAsync(uri))
      {
        return await msg.Content.ReadAsStringAsync();
      }
    }

    /// <summary>
    /// Gets binary data (byte array) from specified url address
    /// </summary>
    public async Task<byte[]> Get_BytesAsync(string uri)
    {
      using (var msg = await GetResponseAsync(uri))
      {
        return await msg.Content.ReadAsByteArrayAsync();
      }
    }

    // synchronous

    /// <summary>
    /// Same as the <c>GetResponseAsync</c> method except this should be called synchronously
    /// </summary>
    public HttpResponseMessage GetResponse(string uri)
    {
      // complet uri
      uri = CompleteUri(uri);

      // make http request
      var msg = HttpClient.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead).Result;

      // validate response
      if (!msg.IsSuccessStatusCode)
      {
        // get error details
        string error = bbLANG.Str0038_UNKNOWN_COMM_ERROR;
        // Same as the async path: any failure while reading the error body is swallowed so the
        // status error still surfaces.
        try
        {
          var tmp = msg.Content.ReadAsStringAsync().Result;
          if (tmp != null) error = tmp;
        }
        catch { }
        // dispose msg
        msg.Dispose();
        // error
        throw new Exception(bbLANG.Error0110_COMMUN_ERROR + msg.ReasonPhrase + "]: " + error);
      }

      // exit
      return msg;
    }

    /// <summary>
    /// Same as <c>Get_UTF8Async</c> method except this should be called synchronously
    /// </summary>
    public string Get_UTF8(string uri)
    {
      // The caller of GetResponse owns the returned message; here it is disposed once the body is
      // read.
      using (var msg = GetResponse(uri))
      {
        var output = msg.Content.ReadAsStringAsync();
        output.Wait();
        return output.Result;
      }
    }

    /// <summary>
    /// Same as <c>Get_BytesAsync</c> method except this should be called synchronously
    /// </summary>
    public byte[] Get_Bytes(string uri)
    {
      using (var msg = GetResponse(uri))
      {
        var output = msg.Content.ReadAsByteArrayAsync();
        output.Wait();
        return output.Result;
      }
    }

    // internals

    // Dispose

    private bool _disposed = false; // guard nested calls

    /// <summary>
    /// Disposes this <c>bbWebClient</c> - MANDATORY
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // A second Dispose call is a no-op.
      if (!_disposed)
      {
        if (disposing)
        {
          // dispose managed state (managed objects)
          HttpClient.Dispose();
          // The client is disposed before the handler it was built on.
          HttpClientHandler.Dispose();
        }
        // dispose unmanaged state (unmanaged objects)
        HttpClient = null;
        // Once nulled, any later request on this instance throws NullReferenceException.
        HttpClientHandler = null;
        // update guard
        _disposed = true;
      }
    }

    /// <summary>
    /// Disposes this <c>bbWebClient</c> - MANDATORY
    /// </summary>
    public void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }
  }
}

using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace lornerex.App.Web;

/// <summary>
/// Process-wide pool of one HttpClient per base address, plus instance helpers bound to one
/// address. Pool state is only touched under _lock.
/// </summary>
public class bbHttpSharedClient
{
    // Dictionary to store shared clients by BaseAddress
    private static readonly object _lock = new object();
    private static readonly Dictionary<Uri, SharedClientInfo> _sharedClients = new Dictionary<Uri, SharedClientInfo>();
    private static int _cleanupCounter = 0;

    // Information about shared clients
    private class SharedClientInfo
    {
        public DateTime CreatedTime { get; set; } = DateTime.UtcNow;
        public int RequestCount { get; set; } = 0;
        public HttpClient Client { get; set; }
        public DateTime LastAccessTime { get; set; } = DateTime.UtcNow;
        /// <summary>
        /// Replaced clients wait here with their retirement time. They are disposed no sooner than
        /// 5 minutes later, so callers still holding them can finish.
        /// </summary>
        public List<(HttpClient client, DateTime disposedTime)> ClosedClient { get; } = new List<(HttpClient client, DateTime disposedTime)>();

        public SharedClientInfo(HttpClient client)
        {
            Client = client;
            CreatedTime = DateTime.UtcNow;
            LastAccessTime = DateTime.UtcNow;
        }
    }

    // Configuration
    private const int MAX_REQUEST_COUNT = 10000;
    /// <summary>
    /// A client is replaced after more than 10000 hand-outs or 120 minutes since creation. An
    /// address with no hand-out for 4 hours is dropped. Cleanup runs once per 100 GetSharedClient
    /// calls, counted across all addresses.
    /// </summary>
    private const int MAX_RESET_INTERVAL_MINUTES = 120;
    private const int MAX_UNUSED_INTERVAL_HOURS = 4;
    private const int CLEANUP_INTERVAL = 100;

    // Default HttpClient getter with User-Agent from bbApp
    private static string GetDefaultUserAgent()
    {
        try
        {
            var appInfo = bbApp.AppInfo;
            // Uses 0 when no current version is known. Any exception gives "bbApp/0".
            return $"{appInfo.Name}/{(bbApp.Version?.Current?.Version ?? 0)}";
        }
        catch
        {
            return "bbApp/0";
        }
    }

    // Default HttpClient creator with no cache
    private static HttpClient CreateDefaultHttpClient(Uri baseAddress, int timeoutSeconds = 30, bool ignoreSSLError = false)
    {
        var httpClient = ignoreSSLError
            ? new HttpClient(new HttpClientHandler
            {
                PreAuthenticate = false,
                ServerCertificateCustomValidationCallback = (message, cert, chain, sslPolicyErrors) =>
                {
                    return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
                },
            })
            : new HttpClient();

        httpClient.BaseAddress = baseAddress;
        httpClient.DefaultRequestHeaders.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue { NoCache = true };
        // Defaults to 30 seconds. The pool never passes another value.
        httpClient.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
        httpClient.DefaultRequestHeaders.Add(R.USER_AGENT, GetDefaultUserAgent());
        return httpClient;
    }

    /// <summary>
    /// Gets a shared HttpClient instance for the specified BaseAddress.
    /// If no client for the BaseAddress has been created yet, a client is created using the default creator.
    /// </summary>
    /// <param name="baseAddress">The BaseAddress to get a client for.</param>
    /// <returns>A shared HttpClient instance.</returns>
    public static HttpClient GetSharedClient(Uri baseAddress)
    {
        lock (_lock)
        {
            // Check if a client already exists for this BaseAddress
            if (!_sharedClients.ContainsKey(baseAddress))
            {
                // Create a new client using the default creator
                var client = CreateDefaultHttpClient(baseAddress);

                // Add it to the dictionary
                _sharedClients[baseAddress] = new SharedClientInfo(client);
            }

            // The entry is present here, either found or just added.
            var clientInfo = _sharedClients[baseAddress];

            // Check if the client needs to be reset (based on time or request count)
            bool needsReset =
                clientInfo.RequestCount > MAX_REQUEST_COUNT ||
                clientInfo.CreatedTime.AddMinutes(MAX_RESET_INTERVAL_MINUTES) < DateTime.UtcNow
            ;
            // The count is raised after this check. After 10001 hand-outs it is 10001 > 10000, so
            // the 10002nd call gets a new client. The old one is only parked, not disposed.
            if (needsReset)
            {
                clientInfo.ClosedClient.Add((clientInfo.Client, DateTime.UtcNow));

                // Create a new client and reset tracking
                clientInfo.Client = CreateDefaultHttpClient(baseAddress);
                clientInfo.CreatedTime = DateTime.UtcNow;
                clientInfo.RequestCount = 0;
            }

            // Update last access time
            clientInfo.LastAccessTime = DateTime.UtcNow;

            // Increment request count
            clientInfo.RequestCount++;

            // Perform periodic cleanup
            _cleanupCounter++;
            if (_cleanupCounter >= CLEANUP_INTERVAL)
            {
                _cleanupCounter = 0;
                // Runs inside the lock, so enumerating and removing from _sharedClients cannot
                // overlap other callers. Retired clients are disposed only when this runs, so with
                // few calls they can outlive 5 minutes.
                CleanupUnusedClients();
            }

            return clientInfo.Client;
        }
    }

    /// <summary>
    /// Cleans up clients that have not been used for more than MAX_UNUSED_INTERVAL_HOURS.
    /// </summary>
    private static void CleanupUnusedClients()
    {
        DateTime now = DateTime.UtcNow;
        var keysToRemove = new List<Uri>();

        foreach (var kvp in _sharedClients)
        {
            SharedClientInfo clientInfo = kvp.Value;
            // Walks backward so RemoveAt does not shift entries still to be visited.
            for (int i = clientInfo.ClosedClient.Count - 1; i >= 0; i--)
            {
                var item = clientInfo.ClosedClient[i];
                if (item.disposedTime.AddMinutes(5) < now)
                {
                    try
                    {
                        // A failing Dispose does not stop the sweep.
                        item.client.Dispose();
                    }
                    catch { }
                    clientInfo.ClosedClient.RemoveAt(i);
                }
            }

            if (clientInfo.LastAccessTime.AddHours(MAX_UNUSED_INTERVAL_HOURS) < now)
            {
                // Keys are collected first because the dictionary cannot be changed while it is
                // enumerated.
                keysToRemove.Add(kvp.Key);
            }
        }

        // Remove the clients that have not been used for more than MAX_UNUSED_INTERVAL_HOURS
        foreach (var key in keysToRemove)
        {
            var clientInfo = _sharedClients[key];
            try
            {
                // Disposes the current client even if a caller still holds it. This only happens
                // after 4 hours without a hand-out.
                clientInfo.Client?.Dispose();
            }
            catch { }
            foreach (var item in clientInfo.ClosedClient)
            {
                try
                {
                    item.client.Dispose();
                }
                catch { }
            }
            clientInfo.ClosedClient.Clear();
            _sharedClients.Remove(key);
        }
    }

    /// <summary>
    /// Gets a shared HttpClient instance for the specified BaseAddress (string version).
    /// </summary>
    /// <param name="baseAddress">The BaseAddress as a string.</param>
    /// <returns>A shared HttpClient instance.</returns>
    public static HttpClient GetSharedClient(string baseAddress)
    {
        return GetSharedClient(new Uri(baseAddress));
    }

    /// <summary>
    /// Forces cleanup of all shared clients and their resources.
    /// </summary>
    public static void ForceCleanup()
    {
        lock (_lock)
        {
            // Disposes clients that callers may still hold. The next GetSharedClient call builds
            // fresh ones.
            foreach (var clientInfo in _sharedClients.Values)
            {
                try
                {
                    clientInfo.Client?.Dispose();
                }
                catch { }

                foreach (var item in clientInfo.ClosedClient)
                {
                    try
                    {
                        item.client.Dispose();
                    }
                    catch { }
                }
                clientInfo.ClosedClient.Clear();
            }

            _sharedClients.Clear();
        }
    }

    // Instance variables
    private readonly Uri _baseAddress;
    public Uri BaseAddress => _baseAddress;

    /// <summary>
    /// Initializes a new instance of the SharedHttpClient class with a BaseAddress.
    /// </summary>
    /// <param name="baseAddress">The BaseAddress to use for this instance.</param>
    public bbHttpSharedClient(Uri baseAddress)
    {
        _baseAddress = baseAddress;
    }

    /// <summary>
    /// Initializes a new instance of the SharedHttpClient class with a BaseAddress as string.
    /// </summary>
    /// <param name="baseAddress">The BaseAddress as a string.</param>
    public bbHttpSharedClient(string baseAddress)
    {
        // "/" means the app's own base address when bbApp.BaseUri is set. Otherwise the string is
        // parsed like any other.
        if (baseAddress == "/")
        {
            if (bbApp.BaseUri is not null)
            {
                _baseAddress = bbApp.BaseUri;
                return;
            }
        }

        _baseAddress = new Uri(baseAddress);
    }

    /// <summary>
    /// Gets the shared HttpClient instance for this SharedHttpClient instance.
    /// </summary>
    /// <returns>A shared HttpClient instance.</returns>
    public HttpClient GetClient()
    {
        // Every call goes through the pool. It counts as one use and may return a different
        // HttpClient after rotation.
        return GetSharedClient(BaseAddress);
    }

    /// <summary>
    /// Makes an HTTP GET request to the specified URI using the shared HttpClient (async version).
    /// Throws an exception if the status code is not in the 200 range.
    /// </summary>
    /// <param name="uri">The URI to request.</param>
    /// <returns>The HttpResponseMessage response.</returns>
    public async Task<HttpResponseMessage> GetResponseAsync(string uri)
    {
        try
        {
            // ResponseHeadersRead returns once headers arrive, leaving the body unread. The caller
            // owns disposal of the returned response.
            var response = await GetClient().GetAsync(uri, HttpCompletionOption.ResponseHeadersRead);

            // Check if the status code is not in the 200 range
            if (!response.IsSuccessStatusCode)
            {
                // On failure the body is read for the message and the response is disposed either
                // way. If the read fails, R.UNKNOWN stays as the body text.
                string errorBody = R.UNKNOWN;
                try
                {
                    var responseString = await response.Content.ReadAsStringAsync();
                    if (responseString is not null) errorBody = responseString;
                }
                catch { }
                finally
                {
                    response.Dispose();
                }

                throw new Exception($"HTTP request failed with status code {response.ReasonPhrase}.{R.NL}{errorBody}");
            }

            return response;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Makes an HTTP GET request to the specified URI and returns the UTF-8 encoded response string (async version).
    /// </summary>
    /// <param name="uri">The URI to request.</param>
    /// <returns>The UTF-8 encoded response string.</returns>
    public async Task<string> Get_UTF8Async(string uri)
    {
        try
        {
            using var response = await GetResponseAsync(uri);
            var responseString = await response.Content.ReadAsStringAsync();
            return responseString;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Makes an HTTP GET request to the specified URI and returns the byte array response (async version).
    /// </summary>
    /// <param name="uri">The URI to request.</param>
    /// <returns>The byte array response.</returns>
    public async Task<byte[]> Get_BytesAsync(string uri)
    {
        try
        {
            using var response = await GetResponseAsync(uri);
            var responseBytes = await response.Content.ReadAsByteArrayAsync();
            return responseBytes;
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Gets a shared HttpClient instance based on the provided URL by extracting the BaseAddress from the URL.
    /// </summary>
    /// <param name="url">The full URL to extract the BaseAddress from.</param>
    /// <returns>A shared HttpClient instance for the BaseAddress derived from the URL.</returns>
    public static HttpClient GetSharedClientForUrl(string url)
    {
        var uri = new Uri(url);
        var baseAddress = new Uri(uri.GetLeftPart(UriPartial.Authority));
        return bbHttpSharedClient.GetSharedClient(baseAddress);
    }

    /// <summary>
    /// Downloads a file from the specified URL and returns the bytes (async version).
    /// </summary>
    /// <param name="url">The URL to download from.</param>
    /// <returns>The byte array of the downloaded file.</returns>
    public static async Task<byte[]> DownloadBytesAsync(string url)
    {
        // The url is absolute, so the client's BaseAddress is not used to resolve it.
        return await bbHttpSharedClient.GetSharedClientForUrl(url).GetByteArrayAsync(url);
    }
}

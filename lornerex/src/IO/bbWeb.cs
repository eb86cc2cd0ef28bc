/*
 * Downloads HTTP resources through HttpWebRequest and reports progress to a bbAppProgress_ths.
 * CreateHttpWebRequest builds each request with the default proxy, which is given the default
 * network credentials. DownloadString decompresses and reads the whole body as text. DownloadBytes
 * picks between an exact-length copy through DownloadStream and a plain copy until the stream
 * ends.
 */
using d;
using lornerex.App;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace lornerex.IO;
public static class bbWeb
{
    #region V01 balitbac serve

    /// <summary>
    /// Minimum interval in milliseconds between percentage updates; the final update ignores it.
    /// </summary>
    const int DELAY_TO_UPDATE_PROGRESS_MS = 100;
    /// <summary>
    /// Separator between a host and a relative path (bbWebClient.CompleteUri).
    /// </summary>
    public const string PROTO_SHORT = "/";
    public static bbVersionText V00 = new(dp.퀦쿹(), dp.퀦큝());
    public static bbVersionText V01 = new(dp.퀦퀰(), dp.퀦쿾());
    public static bbVersionText V02 = new(dp.퀦퀡(), dp.퀦쿰());

    public static HttpWebRequest CreateHttpWebRequest(string address, bool ignoreSSLPolicyErrors = true)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(address);

        IWebProxy defaultProxy = WebRequest.DefaultWebProxy;
        // The credentials are set on the default proxy object before it is attached to the
        // request.
        defaultProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
        request.Proxy = defaultProxy;

        if (ignoreSSLPolicyErrors)
        {
            request.ServerCertificateValidationCallback += delegate (
                object? sender,
                X509Certificate? certificate,
                X509Chain? chain,
                SslPolicyErrors sslPolicyErrors)
            { return sslPolicyErrors == SslPolicyErrors.None; };
        }

        return request;
    }

    public static async Task<string> DownloadString(string address)
    {
        HttpWebRequest request = CreateHttpWebRequest(address);
        // GZip and Deflate bodies are decompressed transparently. The StreamReader also detects
        // the text encoding from a byte order mark.
        request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;

        WebResponse response = await request.GetResponseAsync();

        using (HttpWebResponse httpResponse = (HttpWebResponse)response)
        using (Stream responseStream = httpResponse.GetResponseStream())
        using (StreamReader reader = new StreamReader(responseStream, true))
        {
            return await reader.ReadToEndAsync();
        }
    }

    public static async Task DownloadStream(bbAppProgress_ths progress, Stream input, Stream output, long totalLength, int blockSize = 1000000)
    {
        progress.WriteProgress(dp.큅쿻(), 0);
        byte[] buffer = new byte[blockSize];   //1MB

        long remainingBytes = totalLength;
        long downloadedBytes = 0;
        int lastProgressReported = 0;
        // Stopwatch ticks are divided by ticks per millisecond to give a millisecond timestamp;
        // the same formula is used below, so the differences are in milliseconds.
        long lastUpdateTime = (System.Diagnostics.Stopwatch.GetTimestamp() / (System.Diagnostics.Stopwatch.Frequency / 1000));

        while (remainingBytes > 0)
        {
            // The cast below is safe because the chunk is never larger than blockSize, an int.
            // With totalLength 2,500,000 and blockSize 1,000,000, the requests are 1,000,000, then
            // 1,000,000, then 500,000 bytes, fewer if ReadAsync returns less.
            long currentBlockSize = blockSize;
            if (currentBlockSize > remainingBytes) currentBlockSize = remainingBytes;

            int currentReadLength = await input.ReadAsync(buffer, 0, (int)currentBlockSize);
            // If the stream ends before totalLength bytes, the copy stops with an IOException
            // instead of leaving a silently truncated output.
            if (currentReadLength <= 0) throw new IOException(dp.큅퀣());

            remainingBytes -= currentReadLength;
            downloadedBytes += currentReadLength;

            await output.WriteAsync(buffer, 0, currentReadLength);

            // After 1,000,000 of 2,500,000 bytes, this gives 100,000,000 / 2,500,000 = 40.
            // Multiplying before dividing keeps whole percentages.
            int currentProgressPct = totalLength > 0 ? (int)((downloadedBytes * 100) / totalLength) : 100;
            long currentUpdateTime = (System.Diagnostics.Stopwatch.GetTimestamp() / (System.Diagnostics.Stopwatch.Frequency / 1000));

            //if last record or pct change or delay
            if (remainingBytes <= 0 || (currentProgressPct != lastProgressReported && (currentUpdateTime - lastUpdateTime >= DELAY_TO_UPDATE_PROGRESS_MS)))
            {
                lastProgressReported = currentProgressPct;
                lastUpdateTime = currentUpdateTime;
                progress.WriteProgress(dp.큅쿻(), 0, totalLength, downloadedBytes);
            }
        }
    }

    /// <summary>Stáhne soubor z internetu a uloží ho jako stream</summary>
    public static async Task DownloadBytes(bbAppProgress_ths progress, string address, Stream output)
    {
        HttpWebRequest request = CreateHttpWebRequest(address);
        request.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
        // Replaces the proxy attached in CreateHttpWebRequest with WebRequest.DefaultWebProxy.
        request.Proxy = WebRequest.DefaultWebProxy;

        WebResponse response = await request.GetResponseAsync();

        using (HttpWebResponse httpResponse = (HttpWebResponse)response)
        using (Stream responseStream = httpResponse.GetResponseStream())
        {
            // A known ContentLength of an uncompressed body is taken as the exact number of bytes to copy;
            // otherwise the body is copied until the stream ends.
            if (httpResponse.ContentLength < 0 || !string.IsNullOrEmpty(httpResponse.ContentEncoding))
            {
                // The total size is unknown on this path, so only the starting progress is
                // reported and no percentage updates follow.
                progress.WriteProgress(dp.큅쿻(), 0);
                await responseStream.CopyToAsync(output, 1000000);
            }
            else
            {
                // ContentLength is the exact byte count here, so DownloadStream throws if the body
                // ends early.
                await DownloadStream(progress, responseStream, output, httpResponse.ContentLength, 1000000);
            }
        }
    }
    #endregion
}

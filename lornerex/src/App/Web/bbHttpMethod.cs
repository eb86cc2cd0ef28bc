/*
 * Sends a typed JSON POST to a fixed relative URI and returns the typed reply. Both CallAsync
 * overloads serialize with bbHttpSettings.JsonWeb, add extra headers, send, reject a null or
 * non-success reply, deserialize, then call CheckException. They differ only in where the
 * HttpClient comes from.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace lornerex.App.Web;

public class bbHttpMethod<TRequest, TResponse>
    where TRequest : bbHttpAPIRequest
    where TResponse : bbHttpAPIResponse
{
    /// <summary>
    /// Resolved against the sending client's BaseAddress, because the message carries only this
    /// relative string.
    /// </summary>
    private readonly string _relativeUri;
    public string RelativeUri => _relativeUri;

    public bbHttpMethod(string relativeUri)
    {
        _relativeUri = relativeUri;
    }

    /// <summary>
    /// Any exception inside, including this method's own status-code bbHttpAPIException, becomes
    /// the inner exception of a BadResponse bbHttpAPIException, so callers read InnerException for
    /// the real cause.
    /// </summary>
    public async Task<TResponse> CallAsync(HttpClient client, TRequest request, Dictionary<string, string> headers = null!)
    {
        try
        {
            var httpContent = new StringContent(JsonSerializer.Serialize(request, bbHttpSettings.JsonWeb), Encoding.UTF8, "application/json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, RelativeUri)
            {
                Content = httpContent,
            };
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    // These go on the request headers, so a content header name such as
                    // Content-Type makes Add throw, and the catch wraps that too.
                    httpRequest.Headers.Add(header.Key, header.Value);
                }
            }

            var httpResponse = await client.SendAsync(httpRequest);

            if (httpResponse == null) throw new bbHttpAPIException(bbTag.Result.bbHttpAPIErr_EmptyHttpResponse);
            else if (httpResponse.IsSuccessStatusCode == false) throw new bbHttpAPIException((int)httpResponse.StatusCode, httpResponse.ReasonPhrase);

            var responseString = await httpResponse.Content.ReadAsStringAsync();
            // A body of the JSON literal null deserializes to null and is rejected by the next
            // check.
            var response = JsonSerializer.Deserialize<TResponse>(responseString, bbHttpSettings.JsonWeb);
            if (response == null) throw new bbHttpAPIException(bbTag.Result.bbHttpAPIErr_NullResponse);

            // Runs only after transport and parsing succeed, so a 200 reply can still fail here
            // based on its content.
            response.CheckException();

            return response;
        }
        catch (Exception e)
        {
            throw new bbHttpAPIException(bbTag.Result.bbHttpAPIErr_BadResponse, e);
        }
    }
    public async Task<TResponse> CallAsync(bbHttpSharedClient client, TRequest request, Dictionary<string, string> headers = null!)
    {
        try
        {
            var httpContent = new StringContent(JsonSerializer.Serialize(request, bbHttpSettings.JsonWeb), Encoding.UTF8, "application/json");
            var httpRequest = new HttpRequestMessage(HttpMethod.Post, RelativeUri)
            {
                Content = httpContent,
            };
            if (headers != null)
            {
                foreach (var header in headers)
                {
                    httpRequest.Headers.Add(header.Key, header.Value);
                }
            }

            // The client is fetched from the shared pool on each call, because the pool may
            // replace it after enough requests or time.
            var httpResponse = await client.GetClient().SendAsync(httpRequest);

            if (httpResponse == null) throw new bbHttpAPIException(bbTag.Result.bbHttpAPIErr_EmptyHttpResponse);
            else if (httpResponse.IsSuccessStatusCode == false) throw new bbHttpAPIException((int)httpResponse.StatusCode, httpResponse.ReasonPhrase);

            var responseString = await httpResponse.Content.ReadAsStringAsync();
            var response = JsonSerializer.Deserialize<TResponse>(responseString, bbHttpSettings.JsonWeb);
            if (response == null) throw new bbHttpAPIException(bbTag.Result.bbHttpAPIErr_NullResponse);

            response.CheckException();

            return response;
        }
        catch (Exception e)
        {
            throw new bbHttpAPIException(bbTag.Result.bbHttpAPIErr_BadResponse, e);
        }
    }
}

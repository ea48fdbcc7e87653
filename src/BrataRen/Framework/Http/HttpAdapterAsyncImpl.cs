/*
 * Sends HTTP requests through one HttpClient per instance and returns the response task unawaited.
 * Get, Post and Put all go through Send, which builds the message, attaches an optional byte body
 * and per-request headers, and passes it to the client. Headers set through
 * SetDefaultRequestHeaders go on every later request from this instance, and the timeout stays as
 * the constructor set it.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BrataRen.Framework.Http
{
    /// <summary>
    /// HTTP over System.Net.Http, each request limited to the timeout given (seconds).
    /// </summary>
    public class HttpAdapterAsyncImpl : IHttpAdapterAsync
    {
        private readonly HttpClient client;

        /// <summary>
        /// The caller does not show what the flag means; it changes nothing here.
        /// </summary>
        public HttpAdapterAsyncImpl(float i_timeout, bool i_flag)
        {
            // TimeSpan.FromSeconds takes a double, so a timeout of 2.5 gives 2500 ms; a request
            // that runs longer is cancelled by HttpClient.
            client = new HttpClient { Timeout = TimeSpan.FromSeconds(i_timeout) };
        }

        public void SetDefaultRequestHeaders(Dictionary<string, string> i_headers = null)
        {
            // Clearing first makes each call replace the defaults rather than add to them, and
            // passing null just removes them.
            client.DefaultRequestHeaders.Clear();
            if (i_headers != null)
            {
                foreach (KeyValuePair<string, string> header in i_headers)
                {
                    client.DefaultRequestHeaders.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
        }

        public Task<HttpResponseMessage> Get(string i_url)
        {
            return Send(HttpMethod.Get, i_url);
        }

        public Task<HttpResponseMessage> Post(string i_url, byte[] i_payload, Dictionary<string, string> i_headers = null)
        {
            return Send(HttpMethod.Post, i_url, i_payload, i_headers);
        }

        public Task<HttpResponseMessage> Put(string i_url, byte[] i_payload, Dictionary<string, string> i_headers = null)
        {
            return Send(HttpMethod.Put, i_url, i_payload, i_headers);
        }

        public Task<HttpResponseMessage> Send(HttpMethod i_method, string i_url, byte[] i_payload = null, Dictionary<string, string> i_headers = null)
        {
            HttpRequestMessage request = new HttpRequestMessage(i_method, i_url);
            if (i_payload != null)
            {
                request.Content = new ByteArrayContent(i_payload);
            }
            if (i_headers != null)
            {
                foreach (KeyValuePair<string, string> header in i_headers)
                {
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
            }
            // The task ends as cancelled on a timeout and as faulted on a transport failure;
            // HttpAdapterUnityImpl.Answer turns these states into its error codes.
            return client.SendAsync(request);
        }
    }
}

/*
 * Gives callback-style Get, Post and Put on top of HttpAdapterAsyncImpl. Each call starts the
 * request task at once and gives the controller a coroutine that checks the task once per frame,
 * so the frame loop never waits on the network. When the task ends, the coroutine reads the body,
 * decodes it as UTF-8 text unless only bytes were asked for, optionally gathers the response
 * headers, and calls the handler once with an HttpError for the outcome.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using BrataRen.Framework.CoroutineController;

namespace BrataRen.Framework.Http
{
    /// <summary>
    /// Callback-style HTTP: the request runs on HttpAdapterAsyncImpl and a coroutine hands the
    /// result to the callback on the frame loop.
    /// </summary>
    public class HttpAdapterUnityImpl : IHttpAdapter
    {
        private readonly ICoroutineController coroutineController;
        private readonly HttpAdapterAsyncImpl http;

        public HttpAdapterUnityImpl(ICoroutineController i_coroutineController, float i_timeout)
        {
            coroutineController = i_coroutineController;
            http = new HttpAdapterAsyncImpl(i_timeout, false);
        }

        public void Get(string i_url, HttpResponseHandler i_callback, bool i_onlyBytes = false, bool i_includeHTTPHeader = false)
        {
            // The request is already running before the coroutine is scheduled, so the coroutine
            // only waits for it.
            coroutineController.Start(Answer(http.Get(i_url), i_callback, i_onlyBytes, i_includeHTTPHeader));
        }

        public void Post(string i_url, byte[] i_payload, HttpResponseHandler i_callback, bool i_includeHTTPHeader = false, Dictionary<string, string> i_headers = null)
        {
            coroutineController.Start(Answer(http.Post(i_url, i_payload, i_headers), i_callback, false, i_includeHTTPHeader));
        }

        public void Put(string i_url, byte[] i_payload, HttpResponseHandler i_callback, bool i_includeHTTPHeader = false, Dictionary<string, string> i_headers = null)
        {
            coroutineController.Start(Answer(http.Put(i_url, i_payload, i_headers), i_callback, false, i_includeHTTPHeader));
        }

        /// <summary>
        /// A cancelled request is a timeout; a failed one or a non-success status is a client
        /// error, with the body (or the failure) as the error payload.
        /// </summary>
        private IEnumerator Answer(Task<HttpResponseMessage> i_request, HttpResponseHandler i_callback, bool i_onlyBytes, bool i_includeHTTPHeader)
        {
            while (!i_request.IsCompleted)
            {
                yield return null;
            }
            if (i_request.Status != TaskStatus.RanToCompletion)
            {
                // IsCompleted is true here, so the task was either cancelled (Timeout) or faulted
                // (Client, with the inner exception's message as the error payload); no text or
                // bytes are passed.
                i_callback(null, i_request.IsCanceled ? HttpError.Timeout : HttpError.Client, null, i_request.IsFaulted ? i_request.Exception.InnerException.Message : null);
                yield break;
            }
            HttpResponseMessage response = i_request.Result;
            // For a non-success status these same bytes, decoded as UTF-8, also become the error
            // payload.
            byte[] bytes = response.Content.ReadAsByteArrayAsync().Result;
            string text = i_onlyBytes ? null : Encoding.UTF8.GetString(bytes);
            Dictionary<string, string> headers = null;
            if (i_includeHTTPHeader)
            {
                headers = new Dictionary<string, string>();
                foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
                {
                    // A header with several values becomes one comma-joined string, so two values
                    // "a" and "b" give "a,b"; only response.Headers is copied, not content headers
                    // such as Content-Type.
                    headers[header.Key] = string.Join(",", header.Value);
                }
            }
            bool ok = response.IsSuccessStatusCode;
            // The text is still passed on a non-success status (unless only bytes were asked for),
            // so a 404 gives both the text and the same body as the error payload.
            i_callback(text, ok ? HttpError.None : HttpError.Client, bytes, ok ? null : Encoding.UTF8.GetString(bytes), headers);
        }
    }
}

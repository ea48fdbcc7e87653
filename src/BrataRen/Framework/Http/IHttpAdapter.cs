/*
 * Callback-based HTTP contract: Get, Post and Put each report through one handler that takes text,
 * an error kind, bytes, and an optional error payload and headers.
 */
using System.Collections.Generic;

namespace BrataRen.Framework.Http
{

    /// <summary>
    /// None is the first value, so an unset HttpError field defaults to no error.
    /// </summary>
    public enum HttpError
    {
        None,
        Client,
        Timeout
    }

    public delegate void HttpResponseHandler(string i_responseAsText, HttpError i_error, byte[] i_responseAsBytes, string i_errorPayload = null, Dictionary<string,string> i_responseHTTPHeader = null);

	public interface IHttpAdapter
    {
        void Get(string i_url, HttpResponseHandler i_callback, bool i_onlyBytes = false, bool i_includeHTTPHeader = false);
        void Post(string i_url, byte[] i_payload, HttpResponseHandler i_callback, bool i_includeHTTPHeader = false, Dictionary<string, string> i_headers = null);
        void Put(string i_url, byte[] i_payload, HttpResponseHandler i_callback, bool i_includeHTTPHeader = false, Dictionary<string, string> i_headers = null);
    }
}

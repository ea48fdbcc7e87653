/*
 * Task-based HTTP contract using System.Net.Http: each call returns an HttpResponseMessage task to
 * await, Send accepts any HttpMethod with an optional body and headers, and default headers can be
 * set.
 */
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrataRen.Framework.Http
{
    public interface IHttpAdapterAsync
    {
        void SetDefaultRequestHeaders(Dictionary<string, string> i_headers = null);
        
        Task<HttpResponseMessage> Get(string i_url);
        Task<HttpResponseMessage> Post(string i_url, byte[] i_payload, Dictionary<string, string> i_headers = null);
        Task<HttpResponseMessage> Put(string i_url, byte[] i_payload, Dictionary<string, string> i_headers = null);

        Task<HttpResponseMessage> Send(HttpMethod i_method, string i_url, byte[] i_payload = null, Dictionary<string, string> i_headers = null);
    }
}

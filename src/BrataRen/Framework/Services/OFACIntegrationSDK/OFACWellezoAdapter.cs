/*
 * Checks an IP address against a remote risk service. CheckIP builds a small JSON body and encodes
 * it as unpadded URL-safe Base64. It signs that text with HMAC-SHA1, then sends the text and the
 * signature as query parameters of a GET request. The endpoint is picked from the app environment,
 * and the JSON reply is mapped onto a CheckIPResponse. Any failure during the request and parsing
 * stage (transport, status or JSON) comes back as an error response instead of an exception.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using BrataRen.Framework.Core;
using BrataRen.Framework.Core.App;
using BrataRen.Framework.Http;
using BrataRen.Framework.Logger;
using Newtonsoft.Json;

namespace BrataRen.Framework.Services.OFACIntegrationSDK
{
    public class OFACWellezoAdapter : IOFACAdapter
    {
        private readonly IHttpAdapterAsync httpAdapter;

        private readonly LogWriter logger = GGLogger.GetLogWriter(typeof(OFACWellezoAdapter), false);

        public OFACWellezoAdapter()
        {
            httpAdapter = new HttpAdapterAsyncImpl(5f,true);
        }
        
        /// <summary>
        /// Returns Status ok with the service's action and reason when the reply's success flag is
        /// true. Otherwise Status is error and Action is unknown. The reply's ProbCB value is not
        /// copied into the result.
        /// </summary>
        public async Task<CheckIPResponse> CheckIP(CheckIPRequest i_request)
        {
            // The IP is inserted into the JSON text as is, so the body is exactly {"ip_address":
            // "<IP>"}.
            var json = $"{{\"ip_address\": \"{i_request.IP}\"}}";
            
            var theBytes = System.Convert.ToBase64String (System.Text.Encoding.UTF8.GetBytes (json));
            // Swaps the standard Base64 alphabet for the URL-safe one and drops padding, so msg
            // holds only letters, digits, '-' and '_'. That lets it go into the query string
            // unescaped, and this same string is what gets signed.
            var msg = theBytes.Replace("+", "-").Replace("/", "_").Replace("=", string.Empty);

            var encodedSignature = HMACSHA1Encode_2 (msg, "YOUR_HMAC_KEY");
            // The signature gets the same URL-safe treatment. A 20-byte HMAC-SHA1 digest is 28
            // Base64 characters ending in one '=', so sig ends up 27 characters long.
            var sig = encodedSignature.Replace("+", "-").Replace("/", "_").Replace("=", string.Empty);

            CheckIPResponse response = null;
            WellezoOFACResponse wellezoOFACResponse = null;

            try
            {
                // When getAPIEndpoint returns null, the concatenation yields only the path, with
                // no scheme or host.
                var url = attachGetParamsToURL(getAPIEndpoint()+"/riskservice/riskservice", msg, sig);
                
                HttpResponseMessage responseMessage = await httpAdapter.Get(url);
            
                // Throws on a non-success status code; the catch below turns that into a
                // MALFORMED_RESPONSE result carrying the exception message.
                responseMessage.EnsureSuccessStatusCode();
                
                string responseBody =  await responseMessage.Content.ReadAsStringAsync();

                wellezoOFACResponse = JsonConvert.DeserializeObject<WellezoOFACResponse>(responseBody);
            }
            catch (Exception e)
            {
                // Every exception from the request block gets the same reason, so only Detail
                // tells a network, status or JSON failure apart.
                response = new CheckIPResponse {Status = "error", ResponseStatus = false, Action = "unknown", Reason = "MALFORMED_RESPONSE", Detail = e.Message};
                return response;
            }

            // DeserializeObject can return null, for example for a body of literal null, and that
            // case falls to the else branch.
            if (wellezoOFACResponse != null)
            {
                // When success is true Reason takes the reply's reason; when false it takes the
                // reply's error text.
                response = new CheckIPResponse
                {
                    Status = wellezoOFACResponse.Success ? "ok" : "error",
                    ResponseStatus = wellezoOFACResponse.Success,
                    Action = wellezoOFACResponse.Success ? wellezoOFACResponse.Action : "unknown",
                    Reason = wellezoOFACResponse.Success ? wellezoOFACResponse.Reason : wellezoOFACResponse.Error
                };
            }
            else
            {
                response = new CheckIPResponse {Status = "error", ResponseStatus = false, Action = "unknown", Reason = "MALFORMED_RESPONSE", Detail = "Response object is null."};
            }

            return response;
        }
        
        /// <summary>
        /// Hashes the UTF-8 bytes of the input with the UTF-8 bytes of the key and returns standard
        /// padded Base64. Callers needing URL-safe output must convert it themselves, as CheckIP
        /// does.
        /// </summary>
        public static string HMACSHA1Encode_2(string i_inputString, string i_key)
        {
            byte[] k = System.Text.Encoding.UTF8.GetBytes(i_key);
            System.Security.Cryptography.HMACSHA1 hmac = new System.Security.Cryptography.HMACSHA1(k);
            byte[] message = System.Text.Encoding.UTF8.GetBytes(i_inputString);
            byte[] hash = hmac.ComputeHash(message);

            var outputString = System.Convert.ToBase64String (hash);
            return outputString;
        }

       /// <summary>
       /// Only STAGING and PRODUCTION map to an address, and both map to the same one. UNKNWON and
       /// any other value give null.
       /// </summary>
       private static string getAPIEndpoint()
        {
            string endpoint = null;

            switch (GGApp.Environment)
            {
                case GGEnvironment.UNKNWON:
                    endpoint = null;
                    break;
                case GGEnvironment.STAGING:
                case GGEnvironment.PRODUCTION:
                    endpoint = "https://riskapi.example/risk";
                    break;
                default:
                    endpoint = null;
                    break;
            }
            
            return endpoint;
        }
        
        /// <summary>
        /// Values are appended without URL escaping, so this relies on msg and sig already being
        /// URL-safe Base64. The client parameter is a fixed value.
        /// </summary>
        private static string attachGetParamsToURL(string i_url, string i_message, string i_sig)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(i_url).Append("?")
                .Append("client=").Append("exampleclient")
                .Append("&msg=").Append(i_message)
                .Append("&sig=").Append(i_sig);

            return sb.ToString();
        }

        /// <summary>
        /// Target type for the JSON reply, with each field bound to a snake_case key. A key missing
        /// from the reply leaves the field at its default, so a reply without success counts as a
        /// failure.
        /// </summary>
        private class WellezoOFACResponse
        {
            [JsonProperty(PropertyName = "success")]
            public bool Success;
            [JsonProperty(PropertyName = "prob_cb")]
            public string ProbCB;
            [JsonProperty(PropertyName = "action")]
            public string Action;
            [JsonProperty(PropertyName = "reason")]
            public string Reason;
            [JsonProperty(PropertyName = "error")]
            public string Error;
        }
    }
}

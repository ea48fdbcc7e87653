using BrataRen.Framework.Http;
using Newtonsoft.Json;

namespace BrataRen.Framework.Core
{
	public static class GGRESTUtils
	{
		/// <summary>
		/// Reads the error the server sent; without one (a timeout, an unreadable body) the code is
		/// UNKNOWN and the message says what failed.
		/// </summary>
		public static GGRESTErrorResponse ParseErrorResponse(string i_responseText, HttpError i_error, string i_errorPayload)
		{
			GGRESTErrorResponse response = null;
			try
			{
				response = JsonConvert.DeserializeObject<GGRESTErrorResponse>(i_errorPayload ?? i_responseText ?? string.Empty);
			}
			catch (JsonException)
			{
			}
			if (response == null)
			{
				response = new GGRESTErrorResponse { code = GGRESTConsts.CommonResponseCodes.UNKNOWN, message = i_error + ": " + i_errorPayload };
			}
			response.status = GGRESTConsts.PAYLOAD_KEY__RESPONSE_STATUS__ERROR;
			return response;
		}
	}
}

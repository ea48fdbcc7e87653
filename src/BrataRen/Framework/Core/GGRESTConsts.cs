/*
 * Internal constants for REST responses: the payload field holding each response's status and its
 * success and error values, numeric error codes and common response codes, and the delegate type
 * that handles API errors with the parsed error and the raw text.
 */
using UnityEngine;

using BrataRen.Framework.Logger;

namespace BrataRen.Framework.Core
{
	internal static class GGRESTConsts
	{
		public const string PAYLOAD_KEY__RESPONSE_STATUS = "status";

		// NOTE: Values/Symbols of "status" payload field of each response of WebRequestAPI
		public const string PAYLOAD_KEY__RESPONSE_STATUS__SUCCESS = "ok";
		public const string PAYLOAD_KEY__RESPONSE_STATUS__ERROR = "error";

		/// <summary>
		/// Error.
		/// </summary>
		public static class ErrorCodes
		{
			public const int GG_REST_API_REQUEST_PARAMETERS_NOT_VALID = 11000;
		}

		public static class CommonResponseCodes
		{
			/// <summary>
			/// Common response codes run from 10000 to 10008, one apart; the request-parameter
			/// error sits apart at 11000.
			/// </summary>
			public const int UNKNOWN = 10000;
			public const int NOT_FOUND = 10001;
			public const int UNDER_MAINTENANCE = 10002;
			public const int COULD_NOT_CREATE_RESPONSE = 10003;
			public const int COULD_NOT_CREATE_JSON_RESPONSE = 10004;
			public const int COULD_NOT_READ_BODY = 10005;
			public const int INVALID_REQUEST = 10006;
			public const int INVALID_DATA = 10007;
			public const int ALREADY_FOUND = 10008;
		}

		internal delegate void InternalAPIErrorHandler(GGRESTErrorResponse i_response, string i_rawResponse);
	}
}

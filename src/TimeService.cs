/*
 * Fetches the current UTC time from a fixed HTTP endpoint through an IHttpAdapter that the
 * constructor builds over its own coroutine controller. Successful responses are deserialized into
 * GetUTCTimeAPIResponse, while HTTP errors become a GGRESTErrorResponse routed to the error
 * callback.
 */
using System;
using Newtonsoft.Json;
using BrataRen.Framework.Http;
using BrataRen.Framework.Core;
using BrataRen.Framework.CoroutineController;
using BrataRen.Framework.Services;

public class GetUTCTimeAPIResponse : GGRESTBaseResponse
{
    public GetUTCTimeAPIResponse() : base() { }

    /// <summary>
    /// Returns an empty string whatever argument it receives.
    /// </summary>
    public override string CreateValidationString (string i_sharedS)
    {
        return String.Empty;
    }
}

public class TimeService : IProvider
{
    private readonly IHttpAdapter httpAdapter;

    public TimeService()
    {
        ICoroutineController coroutineController = new CoroutineContollerImpl();
        this.httpAdapter = new HttpAdapterUnityImpl(coroutineController, 15f);
    }
    
    public void Awake() {
	}
	
	public void Start() {
	}
	
	public void Destroy() {
	}

    /// <summary>
    /// Any HttpError other than None goes to onError via GGRESTUtils.ParseErrorResponse; otherwise
    /// the body text is parsed as JSON with Newtonsoft.Json and passed to onSuccess.
    /// </summary>
    public void GetCurrentServerUTC(string i_callbackPayload, Action<GetUTCTimeAPIResponse> onSuccess, Action<GGRESTErrorResponse> onError)
    {
        httpAdapter.Get("https://time.timeserver.example",
                (i_responseAsText, i_httpError, i_responseAsBytes, i_errorPayload, i_responseHTTPHeader) =>
        {
            if (i_httpError != HttpError.None)
            {
                GGRESTErrorResponse errorResponse = GGRESTUtils.ParseErrorResponse(i_responseAsText, i_httpError, i_errorPayload);
                onError(errorResponse);
            }
            else
            {
                GetUTCTimeAPIResponse response = JsonConvert.DeserializeObject<GetUTCTimeAPIResponse>(i_responseAsText);
                onSuccess(response);
            }
        },
        false,
        false);
    }
}

/*
 * Declares the callback types the A/B test code uses inside the assembly for its register,
 * notify-status and get-test-status calls, with one success type and one error type for each call.
 */
using BrataRen.Framework.Core;

namespace BrataRen.Framework.Services.ABTest
{
    /// <summary>
    /// The A/B test API's result handlers: the parsed response and its raw text.
    /// </summary>
    public static class ABTestServiceConsts
    {
        /// <summary>
        /// Success handlers receive the base response type and error handlers the parsed error
        /// type; both also get the raw response text.
        /// </summary>
        internal delegate void InternalRegisterSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalRegisterErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
        internal delegate void InternalNotifyStatusSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalNotifyStatusErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
        internal delegate void InternalGetTestStatusSuccessHandler(GGRESTBaseResponse i_response, string i_responseText);
        internal delegate void InternalGetTestStatusErrorHandler(GGRESTErrorResponse i_response, string i_responseText);
    }
}

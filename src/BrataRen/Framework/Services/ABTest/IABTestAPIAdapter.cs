/*
 * Internal AB test backend contract: register, notify status and fetch test status each take a
 * request plus success and error handlers from ABTestServiceConsts, so results arrive by callback.
 */
using UnityEngine;
using BrataRen.Framework.Logger;
using MiniJSON;

namespace BrataRen.Framework.Services.ABTest
{
    internal interface IABTestAPIAdapter
    {
        void Register(RegisterRequest i_request, ABTestServiceConsts.InternalRegisterSuccessHandler i_successHandler, ABTestServiceConsts.InternalRegisterErrorHandler i_errorHandler);
        void NotifyStatus(NotifyStatusRequest i_request, ABTestServiceConsts.InternalNotifyStatusSuccessHandler i_successHandler, ABTestServiceConsts.InternalNotifyStatusErrorHandler i_errorHandler);
        void GetTestStatus(GetTestStatusRequest i_request, ABTestServiceConsts.InternalGetTestStatusSuccessHandler i_successHandler, ABTestServiceConsts.InternalGetTestStatusErrorHandler i_errorHandler);
    }
}

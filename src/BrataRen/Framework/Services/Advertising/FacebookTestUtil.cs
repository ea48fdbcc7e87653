/*
 * Calls the static Java method toogleTestMode on an Android class through Unity's AndroidJavaClass
 * bridge.
 */
using UnityEngine;

namespace BrataRen.Framework.Services.Advertising
{
    public class FacebookTestUtil
    {
        public static void ToggleFacebookTestMode()
        {
            AndroidJavaClass facebookUtilCls = new AndroidJavaClass("com.brataren.framework.ads.FacebookUtil");
            facebookUtilCls.CallStatic("toogleTestMode");
        }
    }
}

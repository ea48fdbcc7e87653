using UnityEngine;

namespace BrataRen.Framework.Core
{
    /// <summary>
    /// Build information shown in the support mail and sent with analytics.
    /// </summary>
    public static class AppSettings
    {
        public static string version
        {
            get
            {
                return Application.version;
            }
        }

        public static string buildNumber = "1";
    }
}

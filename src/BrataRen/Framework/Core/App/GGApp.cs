namespace BrataRen.Framework.Core.App
{
    public static class GGApp
    {
        /// <summary>
        /// The environment the app runs in. Outside STAGING and PRODUCTION the remote services have
        /// no endpoint.
        /// </summary>
        public static GGEnvironment Environment = GGEnvironment.DEVELOPMENT;
    }
}

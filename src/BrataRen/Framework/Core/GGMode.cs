namespace BrataRen.Framework.Core
{
    /// <summary>
    /// Mode enumarator identifies the mode of the Unity app. 
    /// Mode is the build type of the game in terms of debug/release.
    /// 
    /// Debug build type stays as similar to production but could have tests or build time flags/constans to enable/disable optional features.
    /// Production build type is for exporting live users release builds.
    /// </summary>
    public enum GGMode
    {
        /// <summary>
        /// DEBUG is member 0, so an unset GGMode reads as DEBUG, not PRODUCTION.
        /// </summary>
        DEBUG,              // This is valid for the client debug build restrictued for debug flags usage.
        PRODUCTION,         // This is valid for the client production build (live release candidates)
        PRODUCTION_DEBUG    // This is valid for the client production with debug build type. Useful for testing production side effects like payouts, payments...
    }
}

namespace BrataRen.Framework.Core
{
    public enum GGPlatform
    {
        /// <summary>
        /// Explicit numbers keep each platform's value fixed if the members are reordered.
        /// </summary>
        UNKNOWN = 0,
        UNITY_EDITOR = 1, // Should NOT be used on client!

        IOS = 2,
        ANDROID = 3,
        AMAZON = 4
    }
}

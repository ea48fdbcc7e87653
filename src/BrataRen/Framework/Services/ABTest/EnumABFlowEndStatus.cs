namespace BrataRen.Framework.Services.ABTest
{
    public enum EnumABFlowEndStatus
    {
        /// <summary>
        /// NONE is 0, the value of an unset field.
        /// </summary>
        NONE,       // NOTE: AB test flow not started yet
        SUCCESS,    // NOTE: AB test downloaded or cache updated
        FAIL,       // NOTE: AB test not downloaded in this session or all cache clansed
        IN_TEST     // NOTE: Client is currently in test
    }
}

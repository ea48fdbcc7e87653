namespace BrataRen.Framework.Services.AnalyticsSystem
{
    /// <summary>
    /// Analytics parameter names; Main names it (through an alias) but uses none.
    /// </summary>
    public enum AnalyticsParameterNames
    {
    }
}

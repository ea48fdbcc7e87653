namespace BrataRen.Framework.Services.ABTest
{
    /// <summary>
    /// Named by the A/B test interfaces, which nothing implements or calls; it carries no data.
    /// </summary>
    public class RegisterRequest
    {
    }
}

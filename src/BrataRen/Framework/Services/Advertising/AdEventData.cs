namespace BrataRen.Framework.Services.Advertising
{
    /// <summary>
    /// Payload of an ad event; the simulator sends none (null).
    /// </summary>
    public class AdEventData
    {
    }
}

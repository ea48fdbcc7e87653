namespace BrataRen.Framework.Services.Advertising
{
	// NOTE: Banner position enum values
    public enum BannerPosition
    {
	    /// <summary>
	    /// Explicit values 0 to 6 keep each position fixed if the members are reordered.
	    /// </summary>
	    TopLeft = 0,
	    TopCenter = 1,
	    TopRight = 2,
	    Centered = 3,
	    BottomLeft = 4,
	    BottomCenter = 5,
	    BottomRight = 6
    }
}

/// <summary>
/// Six-digit hex RGB color codes without a leading hash, unlike CoreConsts.LOG_COLOR__RED, so
/// prefix # where a rich-text color tag needs one. The names follow common web color names, but
/// GREEN is 00CD00, darker than LIME's full 00FF00.
/// </summary>
public static class LogColor
{
    public const string WHITE		= "FFFFFF";
    public const string RED			= "FF0000";
    public const string CRIMSON		= "DC143C";
    public const string MAROON		= "800000";
    public const string DARK_ORANGE = "FF8C00";
    public const string ORANGE		= "FFA500";
    public const string YELLOW		= "FFFF00";
    public const string GOLD		= "FFD700";
    public const string GREEN		= "00CD00";
    public const string LIME		= "00FF00";
    public const string CYAN		= "00FFFF";
    public const string TEAL		= "008080";
    public const string DEEP_SKY_BLUE = "00BFFF";
    public const string BLUE		= "0000FF";
    public const string MAGENTA		= "FF00FF";
    public const string PINK		= "FFC0CB";
    public const string PURPLE		= "800080";
    public const string DEEP_PINK	= "FF1493";
    public const string SILVER		= "C0C0C0";
    public const string BLACK		= "000000";
}

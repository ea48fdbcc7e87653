/// <summary>
/// Request parameters plus a property-changed delegate; requestTimestamp is a long and the other
/// fields are strings.
/// </summary>
public struct RequestParameter
{
	public string userId;
	public string appId;
	public string appVersion;
	public string platform;
	public long requestTimestamp;
	public string sdkVersion;
	public string hash;
	public string language;
}

public delegate void SROptionsPropertyChanged(object sender, string propertyName);

/// <summary>
/// Integer product ids; only RemoveAds is defined.
/// </summary>
public static class ProductType
{
	public const int RemoveAds = 1;
}

/*
 * Ad device classes: MOBILE, the default value, and TABLET.
 */
namespace BrataRen.Framework.Services.Advertising
{
	public enum AdDeviceType
	{
		MOBILE,
		TABLET
 	}

}

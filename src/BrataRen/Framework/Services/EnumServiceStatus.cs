/*
 * Service lifecycle states, ordered from NOT_STARTED to DESTROYED.
 */
namespace BrataRen.Framework.Services
{
	public enum EnumServiceStatus
	{
		NOT_STARTED,
        AWAKING,
		AWAKE,
		STARTING,
		STARTED,
        DESTROYING,
		DESTROYED
	}
}

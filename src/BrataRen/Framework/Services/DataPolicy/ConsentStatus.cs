/*
 * The user's consent answer; NO_RESPONSE is the default value before any choice is made.
 */
namespace BrataRen.Framework.Services.DataPolicy
{
	public enum ConsentStatus {
		NO_RESPONSE,
		ACCEPT,
		DENY
	}
}

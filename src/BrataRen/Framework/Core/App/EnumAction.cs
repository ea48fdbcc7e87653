/*
 * Enumerates two actions, INSTALL and UPDATE, as a closed choice.
 */
namespace BrataRen.Framework.Core.App
{
	public enum EnumAction {
	    INSTALL,
	    UPDATE
	}
}

/*
 * Two test implementation policies: WEAK, the default value, and STRICT.
 */
namespace BrataRen.Framework.Services.ABTest
{
	public enum EnumTestImplPolicy
	{
		WEAK,
		STRICT
      
    }

}

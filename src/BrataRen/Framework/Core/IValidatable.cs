/*
 * Contract for an object that checks itself and answers true or false.
 */
namespace BrataRen.Framework.Core
{
	public interface IValidatable
	{
		bool Validate()	;	
	}
}

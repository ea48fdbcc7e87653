/*
 * Context section contract: Init sets it up, and Validate returns false with a reason.
 */
using UnityEngine;

namespace BrataRen.Framework.Context
{
	public interface ISubContextDef
	{
		void Init();
		bool Validate(out string i_notValidatedReason);
    }

}

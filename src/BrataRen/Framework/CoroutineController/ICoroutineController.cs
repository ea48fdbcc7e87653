/*
 * Starts and stops Unity coroutines; Stop takes the Coroutine handle that Start returns.
 */
using System.Collections;
using UnityEngine;

namespace BrataRen.Framework.CoroutineController
{
	public interface ICoroutineController
	{
		Coroutine Start(IEnumerator enumerator);
		void Stop(Coroutine coroutine);
    }

}

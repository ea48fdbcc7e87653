using System.Collections;
using UnityEngine;
using BrataRen.Framework.Util;

namespace BrataRen.Framework.CoroutineController
{
	/// <summary>
	/// Runs the coroutines on the hidden behaviour that also runs Util's delayed calls.
	/// </summary>
	public class CoroutineContollerImpl : ICoroutineController
	{
		public Coroutine Start(IEnumerator enumerator)
		{
			return DelayedCallHost.Instance.StartCoroutine(enumerator);
		}

		public void Stop(Coroutine coroutine)
		{
			DelayedCallHost.Instance.StopCoroutine(coroutine);
		}
	}
}

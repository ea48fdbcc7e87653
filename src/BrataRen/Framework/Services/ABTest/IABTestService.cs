/*
 * Adds to the IService lifecycle: the registered test, checks for in-test, loading and loaded, and
 * a forced exit from the current test.
 */
using UnityEngine;

using BrataRen.Framework.Core;
using BrataRen.Framework.Logger;
using BrataRen.Framework.Factory;
using BrataRen.Framework.Context;
using BrataRen.Framework.Services;

namespace BrataRen.Framework.Services.ABTest
{
	public interface IABTestService : IService
	{   
		ABTestInstanceData 	GetRegisteredTest();
        bool IsInABTest();
        bool IsABTestLoading();
        bool IsABTestLoaded();
		bool ForceToExitCurrentTest();

    }
}

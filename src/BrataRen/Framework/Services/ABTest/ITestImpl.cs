/*
 * Test implementation keyed by its slug, with handlers for successful registration (given the
 * instance data) and for exit (given the test key).
 */
using UnityEngine;
using BrataRen.Framework.Logger;

namespace BrataRen.Framework.Services.ABTest
{
    public interface ITestImpl
    {      
        string TestSlug
        {
			get;
		} 
        
        void RegisterSuccessHandler(ABTestInstanceData i_testInstanceData);
        void ExitTestHandler(string i_testKey);
    }
}

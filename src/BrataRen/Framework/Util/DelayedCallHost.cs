using System;
using System.Collections;
using UnityEngine;

namespace BrataRen.Framework.Util
{
    /// <summary>
    /// The hidden behaviour whose coroutines run Util's delayed calls on the frame loop. It lives on
    /// its own GameObject, made on first use and made again if it was destroyed.
    /// </summary>
    internal class DelayedCallHost : MonoBehaviour
    {
        private static DelayedCallHost instance;

        public static DelayedCallHost Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject("DelayedCallHost");
                    DontDestroyOnLoad(go);
                    instance = go.AddComponent<DelayedCallHost>();
                }
                return instance;
            }
        }

        public IEnumerator CallAfterFrames(int i_frames, Action i_action)
        {
            for (int i = 0; i < i_frames; i++)
            {
                yield return null;
            }
            i_action();
        }

        public IEnumerator CallAfterSeconds(float i_seconds, Action i_action)
        {
            yield return new WaitForSeconds(i_seconds);
            i_action();
        }
    }
}

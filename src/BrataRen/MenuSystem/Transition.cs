/*
 * Serializable settings for one menu transition: which effects run (fade, scale and slide,
 * combined as flags), their duration and easing, and where a slide starts or ends.
 */
using System;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    [Serializable]
    public class Transition
    {
        [SerializeField]
        public SlideType slideType;

        [SerializeField]
        public RectTransform slideTransform;

        [SerializeField]
        public float duration = 1;

        [SerializeField]
        public LeanTweenType easing = LeanTweenType.linear;

        /// <summary>
        /// EnumFlags marks this as a bitmask, so several TransitionType values can be combined;
        /// FlagsHelper.HasFlag tests each one.
        /// </summary>
        [EnumFlags]
        [SerializeField]
        public TransitionType transition = TransitionType.Fade;

        [SerializeField]
        public SlideTarget slideTarget = SlideTarget.Down;

        [SerializeField]
        public Vector2 slidePosition = Vector2.zero;


    }
}

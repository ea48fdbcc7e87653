/*
 * Plays a menu's in and out animations on its RectTransform and CanvasGroup, using the In and Out
 * Transition settings. Appear and Disappear pass one LeanTween descriptor through Fade, Scale and
 * Slide. Each step whose flag is set starts a tween and replaces the descriptor, so the completion
 * callback attaches to the last enabled tween. Slide targets come from GetPosition, which uses
 * off-canvas points computed once in Awake. Disappear turns interaction off at once, and Appear
 * turns it back on only when its transition ends.
 */
using System;
using UnityEngine;

namespace BrataRen.MenuSystem
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(CanvasGroup))]
    public class TransitionController : MonoBehaviour
    {

        [SerializeField]
        private Transition In;

        [SerializeField]
        private Transition Out;
        private Canvas canvas;
        private CanvasGroup canvasGroup;
        private RectTransform canvasRectTransform;
        private RectTransform parentRectTransform, rectTransform;

        /// <summary>
        /// The resting anchored position, captured once in Awake. Every slide in returns here and
        /// every slide out starts here.
        /// </summary>
        private Vector2 currentPosition;
        /// <summary>
        /// True makes every tween run on unscaled time, so transitions still play while
        /// Time.timeScale is 0.
        /// </summary>
        private bool ignoreTimeScale = true;
        private Bounds totalBounds;
        /// <summary>
        /// Each edge is half the canvas size plus the element's full size, in canvas-local units.
        /// Example: a canvas 1080 wide and an element 400 wide give a right edge of 940 and a left
        /// edge of -940.
        /// </summary>
        private float cameraLeftEdge, cameraRightEdge, cameraTopEdge, cameraBottomEdge;

        /// <summary>
        /// These points are kept in world space so that GetPosition can convert them into the
        /// parent's local space.
        /// </summary>
        private Vector3 canvasWorldTopLeft,
            canvasWorldTopCenter,
            canvasWorldTopRight,
            canvasWorldMiddleLeft,
            canvasWorldMiddleCenter,
            canvasWorldMiddleRight,
            canvasWorldBottomLeft,
            canvasWorldBottomCenter,
            canvasWorldBottomRight;

        private void Awake()
        {
            // Awake needs a Canvas among the ancestors and a parent that has a RectTransform.
            canvas = GetComponentInParent<Canvas>();
            canvasGroup = GetComponent<CanvasGroup>();
            canvasRectTransform = canvas.GetComponent<RectTransform>();

            parentRectTransform = transform.parent.GetComponent<RectTransform>();

            rectTransform = GetComponent<RectTransform>();

            currentPosition = rectTransform.anchoredPosition;

            // Boundaries are computed only here, so later changes to the canvas or element size do
            // not affect slide targets.
            InitBoundaries();
        }

        public void Appear(Action OnTransitionComplete = null)
        {
            LTDescr appearTween = null;
            // A helper whose flag is off returns the descriptor unchanged. After these three lines
            // appearTween is the last enabled effect's tween, or null when no flag is set.
            appearTween = Fade(appearTween, In.easing, In.transition, 0, 1, In.duration);
            appearTween = Scale(appearTween, In.easing, In.transition, Vector3.zero, Vector3.one, In.duration);
            appearTween = Slide(appearTween, In.easing, In.transition, GetPosition(In), currentPosition, In.duration);

            // Appending keeps the caller's callback and runs it first. With a null callback the
            // delegate holds only this step, so interaction is still restored.
            OnTransitionComplete += () =>
            {
                canvasGroup.interactable = true;
            };

            CompleteTransition(appearTween, OnTransitionComplete);
        }
        public void Disappear(Action OnTransitionComplete = null)
        {
            // Interaction goes off before any tween starts, so input cannot reach a menu that is
            // leaving. Nothing in Disappear turns it back on.
            canvasGroup.interactable = false;
            LTDescr disappearTween = null;
            disappearTween = Fade(disappearTween, Out.easing, Out.transition, 1, 0, Out.duration);
            disappearTween = Scale(disappearTween, Out.easing, Out.transition, Vector3.one, Vector3.zero, Out.duration);
            // Slides from the resting position out to the point chosen by the Out settings.
            disappearTween = Slide(disappearTween, Out.easing, Out.transition, currentPosition, GetPosition(Out), Out.duration);

            CompleteTransition(disappearTween, OnTransitionComplete);
        }

        /// <summary>
        /// With a tween, the callback runs when that tween completes. With no enabled effect, the
        /// callback goes to Util.CallFrameDelayed with a count of 1. A null callback is dropped.
        /// </summary>
        private void CompleteTransition(LTDescr tween, Action OnTransitionComplete)
        {
            if (OnTransitionComplete != null)
            {
                if (tween != null)
                {
                    tween.setOnComplete(OnTransitionComplete);
                }
                else
                {
                    Util.CallFrameDelayed(1, OnTransitionComplete);
                }
            }
        }

        /// <summary>
        /// Serves as both the immediate start value and the per-update callback of the fade tween.
        /// </summary>
        private void OnAlphaChanged(float value)
        {
            canvasGroup.alpha = value;
        }

        private LTDescr Fade(LTDescr tween, LeanTweenType easing, TransitionType transitionType, float from, float to, float duration)
        {
            if (FlagsHelper.HasFlag(transitionType, TransitionType.Fade))
            {
                // The start alpha is applied right away, so the fade begins from it no matter
                // where an earlier transition stopped.
                OnAlphaChanged(from);
                tween = LeanTween.value(gameObject, OnAlphaChanged, from, to, duration).setEase(easing).setIgnoreTimeScale(ignoreTimeScale);
            }
            return tween;
        }

        private LTDescr Scale(LTDescr tween, LeanTweenType easing, TransitionType transitionType, Vector3 from, Vector3 to, float duration)
        {
            if (FlagsHelper.HasFlag(transitionType, TransitionType.Scale))
            {
                // The start scale is set before tweening, for the same reason as the alpha in
                // Fade.
                rectTransform.localScale = from;
                tween = LeanTween.scale(rectTransform, to, duration).setEase(easing).setIgnoreTimeScale(ignoreTimeScale);
            }
            return tween;
        }

        private LTDescr Slide(LTDescr tween, LeanTweenType easing, TransitionType transitionType, Vector3 from, Vector3 to, float duration)
        {
            if (FlagsHelper.HasFlag(transitionType, TransitionType.Slide))
            {
                rectTransform.anchoredPosition = from;
                // The start position is written to anchoredPosition before the move tween begins.
                tween = LeanTween.move(rectTransform, to, duration).setEase(easing).setIgnoreTimeScale(ignoreTimeScale);
            }
            return tween;
        }

        private Vector3 GetPosition(Transition transition)
        {
            // Defaults to the resting position. An unmatched slide type, or Transform with no
            // slideTransform, therefore produces no movement.
            Vector3 slidePosition = currentPosition;

            switch (transition.slideType)
            {
                // For Out, only the axis toward the target uses the off-canvas point converted
                // into parent space; the other axes keep the element's localPosition. Example:
                // Left with the 1080/400 sizes above gives x of -940 when the parent is the canvas
                // itself.
                case SlideType.Out:
                    switch (transition.slideTarget)
                    {
                        case SlideTarget.Up:
                            slidePosition = parentRectTransform.InverseTransformPoint(canvasWorldTopCenter);
                            slidePosition = new Vector3(rectTransform.localPosition.x, slidePosition.y, rectTransform.localPosition.z);
                            break;
                        case SlideTarget.Left:
                            slidePosition = parentRectTransform.InverseTransformPoint(canvasWorldMiddleLeft);
                            slidePosition = new Vector3(slidePosition.x, rectTransform.localPosition.y, rectTransform.localPosition.z);
                            break;
                        case SlideTarget.Right:
                            slidePosition = parentRectTransform.InverseTransformPoint(canvasWorldMiddleRight);
                            slidePosition = new Vector3(slidePosition.x, rectTransform.localPosition.y, rectTransform.localPosition.z);
                            break;
                        case SlideTarget.Down:
                            slidePosition = parentRectTransform.InverseTransformPoint(canvasWorldBottomCenter);
                            slidePosition = new Vector3(rectTransform.localPosition.x, slidePosition.y, rectTransform.localPosition.z);
                            break;
                    }
                    break;
                case SlideType.Position:
                    // Position uses the inspector value directly as the anchored position.
                    slidePosition = transition.slidePosition;
                    break;
                case SlideType.Transform:
                    if (transition.slideTransform != null)
                    {
                        // Transform reads the other RectTransform's anchoredPosition3D at the
                        // moment each transition starts.
                        slidePosition = transition.slideTransform.anchoredPosition3D;
                    }
                    break;
            }
            return slidePosition;
        }

        private void InitBoundaries()
        {
            totalBounds = new Bounds(Vector3.zero, Vector3.zero);
            // Only the size of these bounds is used: it holds the element's rect width and height.
            totalBounds.size = new Vector3(rectTransform.rect.width, rectTransform.rect.height, 0);

            // Half the canvas width plus the full element width lies well beyond the visible edge.
            cameraRightEdge = canvasRectTransform.rect.width / 2f + totalBounds.size.x;
            cameraLeftEdge = -cameraRightEdge;

            cameraTopEdge = canvasRectTransform.rect.height / 2f + totalBounds.size.y;

            cameraBottomEdge = -cameraTopEdge;

            // TransformPoint turns canvas-local points into world space, and GetPosition later
            // converts them into the parent's space. This lets the parent differ from the canvas
            // in position or scale.
            canvasWorldTopLeft = canvasRectTransform.TransformPoint(new Vector3(cameraLeftEdge, cameraTopEdge, 0f));
            canvasWorldTopCenter = canvasRectTransform.TransformPoint(new Vector3(0f, cameraTopEdge, 0f));
            canvasWorldTopRight = canvasRectTransform.TransformPoint(new Vector3(cameraRightEdge, cameraTopEdge, 0));

            canvasWorldMiddleLeft = canvasRectTransform.TransformPoint(new Vector3(cameraLeftEdge, 0f, 0f));
            canvasWorldMiddleCenter = canvasRectTransform.TransformPoint(new Vector3(0f, 0f, 0f));
            canvasWorldMiddleRight = canvasRectTransform.TransformPoint(new Vector3(cameraRightEdge, 0f, 0));

            canvasWorldBottomLeft = canvasRectTransform.TransformPoint(new Vector3(cameraLeftEdge, cameraBottomEdge, 0f));
            canvasWorldBottomCenter = canvasRectTransform.TransformPoint(new Vector3(0f, cameraBottomEdge, 0f));
            canvasWorldBottomRight = canvasRectTransform.TransformPoint(new Vector3(cameraRightEdge, cameraBottomEdge, 0));
        }
    }
}

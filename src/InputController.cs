using System.Collections.Generic;
using UnityEngine;
using Lean.Touch;

public class InputController : MonoBehaviour {
    LeanFinger inputFinger;

    private static InputController instance;
    public static InputController Instance
    {
        get
        {
            return instance;
        }
    }

    private InputContext inputContext;
    private GameContext gameContext;

    void Awake()
    {
        instance = this;
        inputContext = Contexts.sharedInstance.input;
        gameContext = Contexts.sharedInstance.game;
    }

    protected void OnEnable()
    {
        LeanTouch.OnFingerDown += OnFingerDown;
        LeanTouch.OnFingerUp += OnFingerUp;
        LeanTouch.OnFingerSet += OnFingerSet;
        LeanTouch.OnGesture += OnGesture;

    }

    protected void OnDisable()
    {
        LeanTouch.OnFingerDown -= OnFingerDown;
        LeanTouch.OnFingerUp -= OnFingerUp;
        LeanTouch.OnFingerSet -= OnFingerSet;
        LeanTouch.OnGesture -= OnGesture;
    }
    
    private void OnGesture(List<LeanFinger> list)
    {
        // Only an exact two-finger gesture counts as a pinch; other finger counts are ignored.
        if (list.Count == 2)
        {
            // Skip if one of the fingers is over GUI
            if (list[0].IsOverGui || list[1].IsOverGui)
                return;

            //Current screen positions of the 2 fingers
            Vector2 screenPositionOne = list[0].ScreenPosition;
            Vector2 screenPositionTwo = list[1].ScreenPosition;

            //Previous positions of the same 2 fingers
            Vector2 lastScreenPositionOne = list[0].LastScreenPosition;
            Vector2 lastScreenPositionTwo = list[1].LastScreenPosition;

            //Distance between finger positions
            float startDistance = (lastScreenPositionOne - lastScreenPositionTwo).magnitude;

            //Distance between finger positions
            float finalDistance = (screenPositionOne - screenPositionTwo).magnitude;

            //Result of the dividing the distance between start and final finger positions
            float result = (startDistance - finalDistance) / 200f;

            // Create entity to hold this touch
            inputContext.CreateEntity()
                .AddInputPinch(result);
        }
    }

    void OnFingerDown(LeanFinger finger) {
        // Make sure we haven't already set an inputDirection vector
        if (inputFinger != null || finger.IsOverGui)
            return;

        inputFinger = finger;

        Vector3 startPos = Camera.main.ScreenToWorldPoint (finger.ScreenPosition);
        // Z is zeroed so world positions lie on the board plane, not at the camera's depth.
        startPos.z = 0;

        // Create entity to hold this touch
        inputContext.CreateEntity()
            .AddInputDown(startPos);
    }

    void OnFingerUp(LeanFinger finger) {

        // Fingers other than the tracked one never produce up events.
        if (finger != inputFinger)
            return;

        Vector3 endPos = Camera.main.ScreenToWorldPoint(finger.ScreenPosition);
        endPos.z = 0;

        inputContext.CreateEntity().AddInputUp(endPos);
        // Clearing the tracked finger lets the next finger down take over.
        inputFinger = null;

    }

    void OnFingerSet (LeanFinger finger) {
        // Drags are dropped while the tracked finger is over the UI, but its release is still
        // reported.
        if (finger != inputFinger || finger.IsOverGui)
            return;

        Vector3 dragPos = Camera.main.ScreenToWorldPoint(finger.ScreenPosition);
        dragPos.z = 0;

		inputContext.CreateEntity()
			.AddInputDrag(dragPos);
    }
}

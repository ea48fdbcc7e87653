// working replacement of Lean Touch: the static finger events, raised by the start program's Simulate* calls (one finger).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public Vector2 ScreenPosition;
        public Vector2 LastScreenPosition;
        public bool IsOverGui;
    }

    public static class LeanTouch
    {
        public static event Action<LeanFinger> OnFingerDown;
        public static event Action<LeanFinger> OnFingerUp;
        public static event Action<LeanFinger> OnFingerSet;
        public static event Action<List<LeanFinger>> OnGesture;

        // Stand-in only: copied into the finger's IsOverGui at each Simulate call.
        public static bool SimulateOverGui;

        private static LeanFinger finger;

        // Stand-in only: a new touch at a screen position.
        public static void SimulateDown(Vector2 screen)
        {
            finger = new LeanFinger { ScreenPosition = screen, LastScreenPosition = screen, IsOverGui = SimulateOverGui };
            OnFingerDown?.Invoke(finger);
            Held();
        }

        // Stand-in only: the touch moves (ignored when no finger is down).
        public static void SimulateMove(Vector2 screen)
        {
            if (finger == null)
            {
                return;
            }
            MoveTo(screen);
            Held();
        }

        // Stand-in only: the touch ends (ignored when no finger is down).
        public static void SimulateUp(Vector2 screen)
        {
            if (finger == null)
            {
                return;
            }
            MoveTo(screen);
            LeanFinger up = finger;
            finger = null;
            OnFingerUp?.Invoke(up);
        }

        private static void MoveTo(Vector2 screen)
        {
            finger.LastScreenPosition = finger.ScreenPosition;
            finger.ScreenPosition = screen;
            finger.IsOverGui = SimulateOverGui;
        }

        private static void Held()
        {
            OnFingerSet?.Invoke(finger);
            OnGesture?.Invoke(new List<LeanFinger> { finger });
        }
    }
}

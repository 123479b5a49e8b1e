// Stand-in for UnityEngine.Input, fed by the host: EngineHost.SetTouch makes one moving touch
// and EngineHost.PressKey makes a key down for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Moved = 1
    }

    public struct Touch
    {
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        P = 112
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressedNext = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static Vector2? touchDelta;
        static bool touching;

        internal static void SetTouch(Vector2? delta)
        {
            touchDelta = delta;
        }

        internal static void PressKey(KeyCode key)
        {
            pressedNext.Add(key);
        }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(pressedNext);
            pressedNext.Clear();
            touching = touchDelta != null;
        }

        internal static void ResetInput()
        {
            pressedNext.Clear();
            down.Clear();
            touchDelta = null;
            touching = false;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        /// <summary>
        /// At most one touch is reported and GetTouch always gives phase Moved, whereas Unity
        /// reports every finger with its own phase.
        /// </summary>
        public static int touchCount
        {
            get { return touching ? 1 : 0; }
        }

        public static Touch GetTouch(int index)
        {
            if (!touching || index != 0)
            {
                throw new System.ArgumentException("Index out of bounds.");
            }
            return new Touch
            {
                deltaPosition = touchDelta.Value,
                phase = TouchPhase.Moved
            };
        }

    }
}

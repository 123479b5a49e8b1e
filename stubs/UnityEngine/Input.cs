// Stand-in for UnityEngine.Input, fed by the host: EngineHost.SetTouch makes one moving touch
// and EngineHost.PressKey makes a key down for the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        P = 112
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pressedNext = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static Vector2? touchDelta;
        static bool touching;
        static Vector2 touchPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);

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
            if (touching)
            {
                touchPosition += touchDelta.Value;
            }
            else
            {
                touchPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
            }
        }

        internal static void ResetInput()
        {
            pressedNext.Clear();
            down.Clear();
            touchDelta = null;
            touching = false;
            touchPosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            return down.Contains(key);
        }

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
                fingerId = 0,
                position = touchPosition,
                deltaPosition = touchDelta.Value,
                deltaTime = Time.unscaledDeltaTime,
                tapCount = 1,
                phase = TouchPhase.Moved
            };
        }

    }
}

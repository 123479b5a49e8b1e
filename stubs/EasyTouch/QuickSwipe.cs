// Stand-in for EasyTouch's QuickSwipe and Gesture (HedgehogTeam.EasyTouch): while the component is
// enabled, each frame a touch moves raises onSwipeAction with that touch's delta.
using UnityEngine;
using UnityEngine.Events;

namespace HedgehogTeam.EasyTouch
{
    public class Gesture
    {
        public Vector2 deltaPosition;
    }

    public class QuickSwipe : MonoBehaviour
    {
        public class OnSwipeAction : UnityEvent<Gesture>
        {
        }

        public OnSwipeAction onSwipeAction = new OnSwipeAction();

        void Update()
        {
            if (Input.touchCount == 0)
            {
                return;
            }
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                onSwipeAction.Invoke(new Gesture { deltaPosition = touch.deltaPosition });
            }
        }
    }
}

// Stand-in for Unity's UI module, EventSystems part: UIBehaviour (base of every UI component) and
// the event data types the code names. State only; no input is read here.
using UnityEngine;

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        // A UI component counts as active while its object is active in the hierarchy and it is enabled.
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class PointerEventData
    {
    }
}

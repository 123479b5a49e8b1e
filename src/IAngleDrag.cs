/*
 * Checks a pointer event's angle to decide whether a drag applies.
 */
using UnityEngine.EventSystems;

public interface IAngleDrag
{
    bool CheckAngleToDrag(PointerEventData eventData);
}

// Stand-in for Unity's UI GridLayoutGroup: the grid settings read by the code (cell size, spacing).
// Children are not moved.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);
        public Vector2 spacing = Vector2.zero;
    }
}

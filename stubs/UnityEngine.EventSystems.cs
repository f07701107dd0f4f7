// A plain stand-in for Unity's event system (UnityEngine.EventSystems): the host says which
// objects are under the mouse pointer in the input module's mousePointer.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public List<GameObject> hovered = new List<GameObject>();
    }

    public class StandaloneInputModule : MonoBehaviour
    {
        public const int kMouseLeftId = -1;
        public PointerEventData mousePointer = new PointerEventData();

        protected PointerEventData GetLastPointerEventData(int id)
        {
            return id == kMouseLeftId ? mousePointer : null;
        }
    }

    public class EventSystem : MonoBehaviour
    {
        public bool IsPointerOverGameObject()
        {
            StandaloneInputModule module = GetComponent<StandaloneInputModule>();
            return module != null && module.mousePointer.hovered.Count > 0;
        }
    }
}

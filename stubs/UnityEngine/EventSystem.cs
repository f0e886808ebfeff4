// Stand-in for UnityEngine.EventSystems.EventSystem (Unity engine): there is no pointer over any UI
// here.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        private static readonly EventSystem instance = new EventSystem();

        public static EventSystem current
        {
            get { return instance; }
        }

        public bool IsPointerOverGameObject()
        {
            return false;
        }

        public bool IsPointerOverGameObject(int pointerId)
        {
            return false;
        }
    }
}

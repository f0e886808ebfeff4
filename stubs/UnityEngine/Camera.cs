// Stand-in for UnityEngine.Camera (Unity engine): an orthographic camera mapping screen points to
// the world; nothing is rendered.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return Object.FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 center = transform.position;
            return new Vector3(center.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                center.y + (position.y - Screen.height / 2f) * unitsPerPixel,
                center.z + position.z);
        }
    }
}

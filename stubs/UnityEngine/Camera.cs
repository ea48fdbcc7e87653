// working replacement of the Unity engine: orthographic Camera (Camera.main by the "MainCamera" tag, screen <-> world).
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// A Unity camera starts in perspective; this one starts orthographic.
        /// </summary>
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0.019607844f);

        // The first enabled Camera on an active scene object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var g in GameObject.all)
                {
                    if (g.destroyed || g.tag != "MainCamera" || !g.activeInHierarchy) continue;
                    foreach (var c in g.components)
                        if (c is Camera && !c.destroyed && ((Camera)c).enabled) return (Camera)c;
                }
                return null;
            }
        }

        float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

        /// <summary>
        /// Ignores rotation and the perspective flag, unlike Unity's projection-based mapping.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3(c.x + (position.x - Screen.width / 2f) * k, c.y + (position.y - Screen.height / 2f) * k, position.z + c.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var c = transform.position;
            float k = UnitsPerPixel;
            return new Vector3((position.x - c.x) / k + Screen.width / 2f, (position.y - c.y) / k + Screen.height / 2f, position.z - c.z);
        }
    }
}

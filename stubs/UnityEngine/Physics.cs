// Stand-in for the Unity engine's physics queries and camera: boxes aligned with the world axes
// at their object's position, rays, trigger messages, and an orthographic camera's screen rays.
// No rigid-body dynamics.
using System.Collections.Generic;
using System.Linq;
using Num = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's colliders, raycasts, trigger messages and camera, using boxes aligned
    /// with the world axes and a camera that is always orthographic.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// These bounds ignore the transform's rotation and scale, unlike Unity, whose box collider
        /// turns and scales with its object.
        /// </summary>
        Num.Vector3 Min { get { return (transform.position + center - size / 2).n; } }
        Num.Vector3 Max { get { return (transform.position + center + size / 2).n; } }

        internal bool Overlaps(BoxCollider other)
        {
            Num.Vector3 low = Num.Vector3.Max(Min, other.Min), high = Num.Vector3.Min(Max, other.Max);
            return low.X < high.X && low.Y < high.Y && low.Z < high.Z;
        }

        /// <summary>How far along the ray it enters the box; -1 on a miss or from inside.</summary>
        internal float Entry(Vector3 origin, Vector3 direction)
        {
            Num.Vector3 a = (Min - origin.n) / direction.n, b = (Max - origin.n) / direction.n;
            Num.Vector3 near = Num.Vector3.Min(a, b), far = Num.Vector3.Max(a, b);
            float enter = System.Math.Max(near.X, System.Math.Max(near.Y, near.Z));
            float exit = System.Math.Min(far.X, System.Math.Min(far.Y, far.Z));
            return enter > 0 && enter <= exit ? enter : -1;
        }
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Live()
        {
            return GameObject.all.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity, -1);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, -1);
        }

        /// <summary>The nearest collider on the masked layers that the ray enters within maxDistance.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;
            foreach (BoxCollider c in Live())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float distance = c.Entry(origin, direction.normalized);
                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Sends OnTriggerEnter and OnTriggerExit to both objects of each pair, one a trigger, that starts or stops overlapping.</summary>
        internal static void Triggers()
        {
            // Any overlapping pair that includes a trigger gets messages here, while Unity also
            // requires a Rigidbody on one of the two objects.
            List<BoxCollider> live = Live();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].gameObject != live[j].gameObject && (live[i].isTrigger || live[j].isTrigger) && live[i].Overlaps(live[j]))
                        now.Add((live[i], live[j]));
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList()) Message(pair, "OnTriggerEnter");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList()) Message(pair, "OnTriggerExit");
            touching = now;
        }

        static void Message((BoxCollider, BoxCollider) pair, string message)
        {
            Engine.Send(pair.Item1.gameObject, message, pair.Item2);
            Engine.Send(pair.Item2.gameObject, message, pair.Item1);
        }
    }

    /// <summary>An orthographic camera: orthographicSize is half the screen's height in world units.</summary>
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                return GameObject.all.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            // Every camera is treated as orthographic here, whereas Unity cameras default to
            // perspective projection.
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
            return new Ray(transform.position + transform.rotation * offset, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float unit = orthographicSize * 2 / Screen.height;
            Vector3 local = transform.rotation.Inverse() * (position - transform.position);
            return new Vector3(local.x / unit + Screen.width / 2f, local.y / unit + Screen.height / 2f, local.z);
        }
    }
}

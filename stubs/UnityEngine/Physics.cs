/*
 * Stand-ins for Unity's colliders and ray casts. A collider's bounds come from its object's transform;
 * a ray hits the nearest enabled collider whose bounds it passes through.
 */
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>The world-space box around the collider.</summary>
        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        /// <summary>The world-space box around the corners of the box, placed by the transform.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 min = transform.TransformPoint(center - size / 2f), max = min;
                for (int i = 1; i < 8; i++)
                {
                    var corner = transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f)));
                    min = new Vector3(Mathf.Min(min.x, corner.x), Mathf.Min(min.y, corner.y), Mathf.Min(min.z, corner.z));
                    max = new Vector3(Mathf.Max(max.x, corner.x), Mathf.Max(max.y, corner.y), Mathf.Max(max.z, corner.z));
                }
                return new Bounds((min + max) / 2f, max - min);
            }
        }
    }

    public struct Ray
    {
        private readonly Vector3 _origin;
        private readonly Vector3 _direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            _origin = origin;
            _direction = direction / direction.magnitude;
        }

        public Vector3 origin
        {
            get { return _origin; }
        }

        /// <summary>The unit vector along the ray.</summary>
        public Vector3 direction
        {
            get { return _direction; }
        }

        internal Vector3 GetPoint(float distance)
        {
            return _origin + _direction * distance;
        }
    }

    public struct RaycastHit
    {
        private readonly Collider _collider;
        private readonly Vector3 _point;

        internal RaycastHit(Collider collider, Vector3 point)
        {
            _collider = collider;
            _point = point;
        }

        public Vector3 point
        {
            get { return _point; }
        }

        public Collider collider
        {
            get { return _collider; }
        }

        public Transform transform
        {
            get { return _collider == null ? null : _collider.transform; }
        }
    }

    public static class Physics
    {
        /// <summary>Every layer but Ignore Raycast (2).</summary>
        private const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        /// <summary>Finds the nearest enabled collider, on a layer of the mask, whose bounds the ray enters (or starts in).</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float nearest = float.PositiveInfinity;
            foreach (var collider in Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0))
            {
                float distance;
                if (!collider.bounds.IntersectRay(ray, out distance) || distance > maxDistance || distance >= nearest) continue;
                nearest = distance;
                hitInfo = new RaycastHit(collider, ray.GetPoint(distance));
            }
            return !float.IsPositiveInfinity(nearest);
        }
    }

    public struct LayerMask
    {
        /// <summary>The built-in layers, and the game's own (Mannequin, for the figures shown in popups).</summary>
        private static readonly string[] Layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "Mannequin" };

        /// <summary>The layer's index, or -1 for an unknown name.</summary>
        public static int NameToLayer(string layerName)
        {
            return System.Array.IndexOf(Layers, layerName);
        }
    }
}

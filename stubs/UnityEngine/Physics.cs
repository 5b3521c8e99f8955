// Stand-in for the Unity engine's 2D physics (not rebuilt): bodies keep their velocities and move only
// when the host moves them; contacts come from the host; Linecast tests a segment against boxes.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity, drag, angularDrag;

        /// <summary>One physics step of the force on a body of mass 1.</summary>
        public void AddForce(Vector2 force) { velocity += force * 0.02f; }
        public void AddTorque(float torque) { angularVelocity += torque; }
    }

    public class Collider2D : Component { }

    /// <summary>A box of this size, centred on the object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        public Collision2D(GameObject other, Vector2 relativeVelocity)
        {
            gameObject = other;
            rigidbody = other.GetComponent<Rigidbody2D>();
            this.relativeVelocity = relativeVelocity;
        }

        public GameObject gameObject { get; }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody { get; }
        public Vector2 relativeVelocity { get; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public static class Physics2D
    {
        /// <summary>Hits the first active box, on a layer of the mask, that the segment meets.</summary>
        public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
        {
            foreach (GameObject go in Host.Objects())
            {
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box == null || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                Vector2 centre = go.transform.position;
                float from = 0, to = 1;
                if (Clip(start.x, end.x - start.x, centre.x, box.size.x / 2, ref from, ref to)
                    && Clip(start.y, end.y - start.y, centre.y, box.size.y / 2, ref from, ref to))
                    return new RaycastHit2D { collider = box };
            }
            return new RaycastHit2D();
        }

        static bool Clip(float p, float d, float centre, float half, ref float from, ref float to)
        {
            if (d == 0) return p >= centre - half && p <= centre + half;
            float a = (centre - half - p) / d, b = (centre + half - p) / d;
            from = System.Math.Max(from, System.Math.Min(a, b));
            to = System.Math.Min(to, System.Math.Max(a, b));
            return from <= to;
        }
    }

    public static class LayerMask
    {
        static readonly System.Collections.Generic.Dictionary<string, int> layers =
            new System.Collections.Generic.Dictionary<string, int> { { "Default", 0 }, { "UI", 5 } };

        /// <summary>A new name gets the next free layer number.</summary>
        public static int NameToLayer(string name)
        {
            if (!layers.TryGetValue(name, out int layer)) layers[name] = layer = layers.Count + 6;
            return layer;
        }

        public static int GetMask(params string[] names)
        {
            int mask = 0;
            foreach (string name in names) mask |= 1 << NameToLayer(name);
            return mask;
        }
    }
}

// Stand-in for Unity's physics and camera (UnityEngine). Not Unity's code. Each frame, active and enabled colliders
// that start or stop overlapping send OnTriggerEnter2D/OnTriggerExit2D (OnCollisionEnter2D when neither is a trigger)
// and, for 3D boxes, OnTriggerEnter/OnTriggerExit; Rigidbody2D.velocity moves its object. Shapes are plain: boxes are
// not turned, and the camera looks along +z with one screen point to a world unit, so that Physics.Raycast finds
// the nearest box under a touch.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class ColliderBase : Behaviour
    {
        public bool isTrigger;
    }

    public class Collider2D : ColliderBase
    {
        /// <summary>
        /// The centre is the object's position alone, and box sizes are not scaled; Unity also adds
        /// the collider's offset and scales its size by the transform.
        /// </summary>
        internal Vector2 center => transform.position;
        // The point of this collider nearest to p.
        internal virtual Vector2 Closest(Vector2 p) => center;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Closest(Vector2 p) =>
            new Vector2(Mathf.Clamp(p.x, center.x - size.x / 2, center.x + size.x / 2), Mathf.Clamp(p.y, center.y - size.y / 2, center.y + size.y / 2));

        // Whether the segment from p to q meets the box (Liang-Barsky clipping).
        internal bool Crosses(Vector2 p, Vector2 q)
        {
            float t0 = 0, t1 = 1;
            var d = q - p;
            var min = center - size * 0.5f;
            var max = center + size * 0.5f;
            bool Clip(float den, float num)
            {
                if (den == 0) return num >= 0;
                float t = num / den;
                if (den < 0) { if (t > t1) return false; t0 = Math.Max(t0, t); }
                else { if (t < t0) return false; t1 = Math.Min(t1, t); }
                return true;
            }
            return Clip(-d.x, p.x - min.x) && Clip(d.x, max.x - p.x) && Clip(-d.y, p.y - min.y) && Clip(d.y, max.y - p.y);
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal override Vector2 Closest(Vector2 p)
        {
            var d = p - center;
            return d.magnitude <= radius ? p : center + d.normalized * radius;
        }
    }

    public class EdgeCollider2D : Collider2D
    {
        // Points relative to the object, joined in order.
        public Vector2[] points = { new Vector2(-0.5f, 0), new Vector2(0.5f, 0) };
        internal IEnumerable<(Vector2 p, Vector2 q)> Segments()
        {
            for (int i = 1; i < points.Length; i++) yield return (transform.TransformPoint(points[i - 1]), transform.TransformPoint(points[i]));
        }
        internal override Vector2 Closest(Vector2 p) => Segments().Select(s =>
        {
            var d = s.q - s.p;
            float t = Mathf.Clamp(Vector3.Dot(p - s.p, d) / Math.Max(Vector3.Dot(d, d), 1e-9f), 0, 1);
            return s.p + d * t;
        }).OrderBy(c => (c - p).magnitude).First();
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public ContactPoint2D[] contacts;
    }

    public class Collider : ColliderBase { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform;
        public Collider collider;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position + new Vector3(position.x, position.y, 0), Vector3.forward);
    }

    public static class Physics
    {
        internal static readonly HashSet<(ColliderBase, ColliderBase)> contacts = new HashSet<(ColliderBase, ColliderBase)>();

        // The nearest enabled box collider of an active object on the ray, which runs along +z.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var box in Live<BoxCollider>())
            {
                var c = box.transform.position;
                var h = box.size * 0.5f;
                float distance = c.z - h.z - ray.origin.z;
                // The ray's direction is never read, and a box that holds the ray's origin still
                // counts as hit; Unity casts along the direction and skips colliders the ray
                // starts inside.
                if (Math.Abs(ray.origin.x - c.x) > h.x || Math.Abs(ray.origin.y - c.y) > h.y || distance + 2 * h.z < 0 || distance >= best) continue;
                best = distance;
                hitInfo = new RaycastHit { transform = box.transform, collider = box };
            }
            return hitInfo.collider != null;
        }

        static T[] Live<T>() where T : Behaviour =>
            Engine.objects.ToArray().SelectMany(o => o.GetComponents<T>()).Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();

        internal static void Step()
        {
            // Bodies move by velocity alone, with no gravity, drag or stop on contact, unlike
            // Unity, where a dynamic Rigidbody2D falls under gravity and solid colliders hold it
            // back.
            foreach (var body in Engine.objects.ToArray().SelectMany(o => o.GetComponents<Rigidbody2D>()).Where(b => b.gameObject.activeInHierarchy))
                body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
            Pairs(Live<Collider2D>(), (a, b) => Overlap((Collider2D)a, (Collider2D)b), "2D");
            Pairs(Live<BoxCollider>(), (a, b) => Overlap((BoxCollider)a, (BoxCollider)b), "");
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (b is CircleCollider2D) (a, b) = (b, a);
            if (a is CircleCollider2D circle) return (b.Closest(circle.center) - circle.center).magnitude <= circle.radius;
            if (a is BoxCollider2D ba && b is BoxCollider2D bb)
                return Math.Abs(ba.center.x - bb.center.x) <= (ba.size.x + bb.size.x) / 2 && Math.Abs(ba.center.y - bb.center.y) <= (ba.size.y + bb.size.y) / 2;
            if (a is EdgeCollider2D) (a, b) = (b, a);
            return a is BoxCollider2D box && b is EdgeCollider2D edge && edge.Segments().Any(s => box.Crosses(s.p, s.q));
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) <= s.x && Math.Abs(d.y) <= s.y && Math.Abs(d.z) <= s.z;
        }

        static bool Live(ColliderBase c) => c.enabled && c.gameObject.activeInHierarchy;

        static void Pairs(ColliderBase[] colliders, Func<ColliderBase, ColliderBase, bool> overlap, string dimension)
        {
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    ColliderBase a = colliders[i], b = colliders[j];
                    // Any two live colliders on different objects can meet here, with or without a
                    // rigidbody; Unity sends contact messages only when one of the pair has one.
                    if (a.gameObject != b.gameObject && Live(a) && Live(b) && overlap(a, b) && contacts.Add((a, b)))
                        Enter(a, b, dimension);
                }
            foreach (var (a, b) in contacts.Where(p => p.Item1 is Collider2D == (dimension == "2D")).ToArray())
                if (!Live(a) || !Live(b) || !overlap(a, b))
                {
                    contacts.Remove((a, b));
                    // Only triggers hear that a pair parted; OnCollisionExit2D, which Unity sends,
                    // never goes out here.
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a, "OnTriggerExit" + dimension, b);
                        Send(b, "OnTriggerExit" + dimension, a);
                    }
                }
        }

        static void Enter(ColliderBase a, ColliderBase b, string dimension)
        {
            // Two solid 3D boxes get no message, where Unity sends OnCollisionEnter.
            if (a.isTrigger || b.isTrigger)
            {
                Send(a, "OnTriggerEnter" + dimension, b);
                Send(b, "OnTriggerEnter" + dimension, a);
            }
            else if (a is Collider2D a2 && b is Collider2D b2)
            {
                Send(a, "OnCollisionEnter2D", Hit(a2, b2));
                Send(b, "OnCollisionEnter2D", Hit(b2, a2));
            }
        }

        // The contact's normal runs from the other collider's nearest point to this one's centre.
        static Collision2D Hit(Collider2D self, Collider2D other)
        {
            var n = self.center - other.Closest(self.center);
            if (n.magnitude < 1e-5f) n = self.center - other.center;
            return new Collision2D { collider = other, contacts = new[] { new ContactPoint2D { normal = n.normalized } } };
        }

        static void Send(ColliderBase to, string message, object arg)
        {
            if (to.gameObject.activeInHierarchy) to.gameObject.SendMessage(message, arg);
        }
    }
}

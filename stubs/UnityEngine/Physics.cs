// Stand-in of the Unity engine for running this game's scripts: plain 2D physics with boxes and circles.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;

        // A force over one fixed step.
        public void AddForce(Vector2 force) { velocity = velocity + force * (Physics2D.fixedStep / mass); }
    }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 center
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return (Vector2)transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
            }
        }

        internal Vector2 scale { get { Vector3 s = transform.lossyScale; return new Vector2(Math.Abs(s.x), Math.Abs(s.y)); } }

        // The half size of the box around it.
        internal abstract Vector2 extents { get; }

        internal virtual bool Touches(Vector2 c, float radius)
        {
            // Every box is measured as aligned to the world axes whatever the rotation, unlike
            // Unity.
            Vector2 e = extents, m = center;
            float dx = Math.Max(Math.Abs(c.x - m.x) - e.x, 0), dy = Math.Max(Math.Abs(c.y - m.y) - e.y, 0);
            return dx * dx + dy * dy <= radius * radius;
        }

        internal bool Overlaps(Collider2D other)
        {
            CircleCollider2D circle = other as CircleCollider2D;
            if (circle != null)
                return Touches(circle.center, circle.extents.x);
            if (this is CircleCollider2D)
                return other.Overlaps(this);
            Vector2 a = center, b = other.center, ea = extents, eb = other.extents;
            return Math.Abs(a.x - b.x) <= ea.x + eb.x && Math.Abs(a.y - b.y) <= ea.y + eb.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override Vector2 extents { get { return new Vector2(size.x * scale.x / 2, size.y * scale.y / 2); } }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2 extents { get { float r = radius * Math.Max(scale.x, scale.y); return new Vector2(r, r); } }

        internal override bool Touches(Vector2 c, float r)
        {
            return Vector2.Distance(c, center) <= r + extents.x;
        }
    }

    public static class Physics2D
    {
        internal const float fixedStep = 0.02f;
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
        {
            List<Collider2D> found = new List<Collider2D>();
            foreach (Collider2D c in Host.All<Collider2D>())
            {
                if (c.enabled && ((1 << c.gameObject.layer) & layerMask) != 0 && c.Touches(point, radius))
                    found.Add(c);
            }
            return found.ToArray();
        }

        internal static void Reset() { touching = new HashSet<(Collider2D, Collider2D)>(); }

        // Moves the bodies, stands a falling solid body on the solid collider under it, then tells the scripts of the triggers that began to touch.
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Host.All<Collider2D>().FindAll(c => c.enabled);
            foreach (Rigidbody2D body in Host.All<Rigidbody2D>())
            {
                BoxCollider2D own = body.GetComponent<BoxCollider2D>();
                float bottom = own == null ? 0 : own.center.y - own.extents.y;
                body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
                // Only a body with a solid BoxCollider2D is stopped; a body with any other
                // collider, or none, falls through everything, where Unity would collide it.
                if (own == null || own.isTrigger || body.velocity.y > 0)
                    continue;
                foreach (Collider2D other in colliders)
                {
                    float top = other.center.y + other.extents.y;
                    if (other.gameObject != body.gameObject && !other.isTrigger && bottom >= top - 0.05f && own.Overlaps(other))
                    {
                        body.transform.position = body.transform.position + new Vector3(0, top - (own.center.y - own.extents.y), 0);
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
                }
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Pairs with no trigger send nothing, and nothing is sent when a pair parts;
                    // Unity would also send OnCollisionEnter2D and OnTriggerExit2D.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || a.gone || b.gone)
                        continue;
                    if (!a.Overlaps(b))
                        continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b)))
                    {
                        Host.Send(a.gameObject, "OnTriggerEnter2D", b);
                        Host.Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            }
            touching = now;
        }
    }
}

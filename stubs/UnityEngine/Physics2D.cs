// Stands in for Unity's 2D physics: bodies move each fixed step under gravity, solid colliders
// stop a body that falls onto them (and, without a body of their own, one that runs into them),
// triggers report OnTriggerEnter2D to both objects when they start to overlap, and BoxCast sweeps
// a box against the colliders on a layer mask.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool isKinematic;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// Moves at once, unlike Unity, which moves the body during the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position) => this.position = position;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        internal Rigidbody2D body
        {
            get
            {
                for (var t = transform; t is not null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
                return null;
            }
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public override Bounds bounds => new Bounds(transform.position, new Vector3(size.x * Mathf.Abs(transform.localScale.x), size.y * Mathf.Abs(transform.localScale.y)));
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider;
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() => touching.Clear();

        static Collider2D[] Colliders() => Engine.Live().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();

        static bool Overlap(Bounds a, Bounds b, float slack = 0) =>
            a.min.x < b.max.x + slack && a.max.x > b.min.x - slack && a.min.y < b.max.y + slack && a.max.y > b.min.y - slack;

        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            var swept = new Bounds((Vector2)(origin + direction * (distance / 2)), new Vector2(size.x + System.Math.Abs(direction.x * distance), size.y + System.Math.Abs(direction.y * distance)));
            // Returns the first overlapping collider in object order and ignores angle, unlike
            // Unity, which returns the nearest hit along the direction.
            return new RaycastHit2D { collider = Colliders().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Overlap(swept, c.bounds, 0.001f)) };
        }

        internal static void Step(float dt)
        {
            var colliders = Colliders();
            var body = colliders.ToDictionary(c => c, c => c.body);
            var solids = colliders.Where(c => !c.isTrigger && (body[c] == null || body[c].isKinematic)).ToArray();
            foreach (var rb in Engine.Live().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody2D>()).Where(rb => rb != null).ToArray())
            {
                if (!rb.isKinematic) rb.velocity += gravity * rb.gravityScale * dt;
                var own = rb.GetComponent<Collider2D>();
                float before = own ? own.bounds.min.y : 0;
                rb.position += rb.velocity * dt;
                if (rb.isKinematic || !own || own.isTrigger) continue;
                var b = own.bounds;
                foreach (var s in solids)
                {
                    var sb = s.bounds;
                    if (s == own || !Overlap(b, sb)) continue;
                    if (before >= sb.max.y - 0.01f)
                    {
                        rb.position += new Vector2(0, sb.max.y - b.min.y);
                        if (rb.velocity.y < 0) rb.velocity = new Vector2(rb.velocity.x, 0);
                    }
                    else if (body[s] == null)
                    {
                        rb.position += new Vector2(b.center.x < sb.center.x ? sb.min.x - b.max.x : sb.max.x - b.min.x, 0);
                        rb.velocity = new Vector2(0, rb.velocity.y);
                    }
                    b = own.bounds;
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], c = colliders[j];
                    if ((a.isTrigger || c.isTrigger) && (body[a] || body[c]) && body[a] != body[c] && Overlap(a.bounds, c.bounds)) now.Add((a, c));
                }
            // Only OnTriggerEnter2D is sent; Unity also sends OnTriggerStay2D and OnTriggerExit2D,
            // which this stub never does.
            foreach (var (a, c) in now.Except(touching).ToArray())
            {
                Tell(a, c);
                Tell(c, a);
            }
            touching = now;
        }

        static void Tell(Collider2D self, Collider2D other)
        {
            if (!self || !self.gameObject.activeInHierarchy) return;
            foreach (var mb in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
                if (mb.enabled && !mb.destroyed) Engine.Message(mb, "OnTriggerEnter2D", other);
        }
    }
}

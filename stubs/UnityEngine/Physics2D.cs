// Stand-in for Unity's 2D physics: circle and box colliders, trigger messages (OnTriggerEnter2D,
// OnTriggerStay2D, OnTriggerExit2D) from overlap checks each physics step, rigid bodies that move by
// velocity (with gravity and AddForce), and Physics2D.RaycastAll.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's enum also has Static; this stub has only Dynamic and Kinematic.
    /// </summary>
    public enum RigidbodyType2D
    {
        Dynamic = 0,
        Kinematic = 1
    }

    public abstract class Collider2D : Behaviour
    {
        [SerializeField] bool m_IsTrigger;

        public bool isTrigger
        {
            get { return m_IsTrigger; }
            set { m_IsTrigger = value; }
        }

        public Rigidbody2D attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody2D>(); }
        }

        internal override void OnRegister()
        {
            EngineHost.colliders.Add(this);
        }

        internal bool Live
        {
            get { return !m_Destroyed && enabled && !ReferenceEquals(m_GameObject, null) && m_GameObject.activeInHierarchy && !m_GameObject.destroying; }
        }

        internal abstract Shape GetShape();

        /// <summary>
        /// The center is always the transform position. Unity colliders also add their offset,
        /// which this stub lacks.
        /// </summary>
        internal Vector2 WorldCenter()
        {
            return transform.position;
        }

        // A circle (radius > 0) or an oriented box (half size and angle) in world space.
        internal struct Shape
        {
            public Vector2 center;
            public float radius;
            public Vector2 half;
            public float angle;
            public bool isCircle;

            public Vector2 AxisX { get { return new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)); } }
            public Vector2 AxisY { get { return new Vector2(-Mathf.Sin(angle), Mathf.Cos(angle)); } }

            public Vector2 AabbExtents()
            {
                if (isCircle)
                {
                    return new Vector2(radius, radius);
                }
                Vector2 ax = AxisX, ay = AxisY;
                return new Vector2(Math.Abs(ax.x) * half.x + Math.Abs(ay.x) * half.y, Math.Abs(ax.y) * half.x + Math.Abs(ay.y) * half.y);
            }

            // The point in the box's own frame.
            public Vector2 ToLocal(Vector2 p)
            {
                Vector2 d = p - center;
                return new Vector2(Vector2.Dot(d, AxisX), Vector2.Dot(d, AxisY));
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        [SerializeField] float m_Radius = 0.5f;

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        internal override Shape GetShape()
        {
            Vector3 s = transform.lossyScale;
            return new Shape
            {
                isCircle = true,
                center = WorldCenter(),
                radius = m_Radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y))
            };
        }
    }

    public class BoxCollider2D : Collider2D
    {
        [SerializeField] Vector2 m_Size = Vector2.one;

        public Vector2 size
        {
            get { return m_Size; }
            set { m_Size = value; }
        }

        internal override Shape GetShape()
        {
            Vector3 s = transform.lossyScale;
            return new Shape
            {
                center = WorldCenter(),
                half = new Vector2(Math.Abs(m_Size.x * s.x) / 2f, Math.Abs(m_Size.y * s.y) / 2f),
                angle = transform.eulerAngles.z * Mathf.Deg2Rad
            };
        }
    }

    public class Rigidbody2D : Component
    {
        [SerializeField] RigidbodyType2D m_BodyType = RigidbodyType2D.Dynamic;
        [SerializeField] float m_GravityScale = 1f;
        [SerializeField] Vector2 m_Velocity;
        [NonSerialized] Vector2 force;

        public RigidbodyType2D bodyType
        {
            get { return m_BodyType; }
            set { m_BodyType = value; }
        }

        public float gravityScale
        {
            get { return m_GravityScale; }
            set { m_GravityScale = value; }
        }

        public void AddForce(Vector2 f)
        {
            if (m_BodyType == RigidbodyType2D.Dynamic)
            {
                force += f;
            }
        }

        internal override void OnRegister()
        {
            EngineHost.bodies.Add(this);
        }

        // One physics step: forces and gravity change a dynamic body's velocity, then it moves.
        internal void Integrate(float dt)
        {
            if (!m_GameObject.activeInHierarchy)
            {
                force = Vector2.zero;
                return;
            }
            if (m_BodyType == RigidbodyType2D.Dynamic)
            {
                // Force changes velocity directly with no mass, as if every body had Unity's
                // default mass of 1. For example, AddForce(10, 0) over a 0.02 step adds 0.2 to the
                // x velocity.
                m_Velocity += (Physics2D.gravity * m_GravityScale + force) * dt;
            }
            force = Vector2.zero;
            if (m_Velocity != Vector2.zero)
            {
                Transform t = transform;
                t.position = t.position + new Vector3(m_Velocity.x * dt, m_Velocity.y * dt, 0f);
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        static Dictionary<long, KeyValuePair<Collider2D, Collider2D>> contacts = new Dictionary<long, KeyValuePair<Collider2D, Collider2D>>();

        internal static void ResetContacts()
        {
            contacts.Clear();
            gravity = new Vector2(0f, -9.81f);
        }

        // Every collider the ray crosses within distance, nearest first (a ray starting inside hits at 0).
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            Vector2 dir = direction.normalized;
            if (dir == Vector2.zero)
            {
                return hits.ToArray();
            }
            foreach (Collider2D c in EngineHost.colliders.ToArray())
            {
                if (!c.Live)
                {
                    continue;
                }
                Collider2D.Shape s = c.GetShape();
                float t;
                if (RayHits(s, origin, dir, out t) && t <= distance)
                {
                    hits.Add(new RaycastHit2D
                    {
                        collider = c,
                        distance = t
                    });
                }
            }
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        static bool RayHits(Collider2D.Shape s, Vector2 origin, Vector2 dir, out float t)
        {
            t = 0f;
            if (s.isCircle)
            {
                Vector2 m = origin - s.center;
                float c = Vector2.Dot(m, m) - s.radius * s.radius;
                if (c <= 0f)
                {
                    return true;
                }
                float b = Vector2.Dot(m, dir);
                if (b > 0f)
                {
                    return false;
                }
                float disc = b * b - c;
                if (disc < 0f)
                {
                    return false;
                }
                t = -b - (float)Math.Sqrt(disc);
                return true;
            }
            Vector2 o = s.ToLocal(origin);
            Vector2 d = new Vector2(Vector2.Dot(dir, s.AxisX), Vector2.Dot(dir, s.AxisY));
            float tMin = 0f;
            float tMax = float.PositiveInfinity;
            for (int i = 0; i < 2; i++)
            {
                float oi = o[i], di = d[i], h = s.half[i];
                if (Math.Abs(di) < 1e-8f)
                {
                    if (oi < -h || oi > h)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (-h - oi) / di;
                float t2 = (h - oi) / di;
                if (t1 > t2)
                {
                    float tmp = t1;
                    t1 = t2;
                    t2 = tmp;
                }
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax)
                {
                    return false;
                }
            }
            t = tMin;
            return true;
        }

        internal static bool Overlap(Collider2D.Shape a, Collider2D.Shape b)
        {
            if (a.isCircle && b.isCircle)
            {
                float r = a.radius + b.radius;
                return (a.center - b.center).sqrMagnitude <= r * r;
            }
            if (a.isCircle || b.isCircle)
            {
                Collider2D.Shape circle = a.isCircle ? a : b;
                Collider2D.Shape box = a.isCircle ? b : a;
                Vector2 p = box.ToLocal(circle.center);
                Vector2 nearest = new Vector2(Mathf.Clamp(p.x, -box.half.x, box.half.x), Mathf.Clamp(p.y, -box.half.y, box.half.y));
                return (p - nearest).sqrMagnitude <= circle.radius * circle.radius;
            }
            // Two oriented boxes: separating axis test on the four edge normals.
            Vector2[] axes = { a.AxisX, a.AxisY, b.AxisX, b.AxisY };
            Vector2 d = b.center - a.center;
            foreach (Vector2 axis in axes)
            {
                float ra = a.half.x * Math.Abs(Vector2.Dot(a.AxisX, axis)) + a.half.y * Math.Abs(Vector2.Dot(a.AxisY, axis));
                float rb = b.half.x * Math.Abs(Vector2.Dot(b.AxisX, axis)) + b.half.y * Math.Abs(Vector2.Dot(b.AxisY, axis));
                if (Math.Abs(Vector2.Dot(d, axis)) > ra + rb)
                {
                    return false;
                }
            }
            return true;
        }

        // One physics step: move bodies, then raise the trigger messages of pairs that start, stay or stop touching.
        internal static void Simulate(float dt)
        {
            foreach (Rigidbody2D body in EngineHost.bodies.ToArray())
            {
                if (!body.m_Destroyed)
                {
                    body.Integrate(dt);
                }
            }

            List<Collider2D> live = new List<Collider2D>();
            foreach (Collider2D c in EngineHost.colliders)
            {
                if (c.Live)
                {
                    live.Add(c);
                }
            }
            Collider2D.Shape[] shapes = new Collider2D.Shape[live.Count];
            Vector2[] ext = new Vector2[live.Count];
            Rigidbody2D[] owners = new Rigidbody2D[live.Count];
            for (int i = 0; i < live.Count; i++)
            {
                shapes[i] = live[i].GetShape();
                ext[i] = shapes[i].AabbExtents();
                owners[i] = live[i].attachedRigidbody;
            }

            Dictionary<long, KeyValuePair<Collider2D, Collider2D>> now = new Dictionary<long, KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider2D a = live[i];
                    Collider2D b = live[j];
                    // Pairs where neither collider is a trigger are skipped. This stub has no
                    // collision response and no OnCollision messages, so solid colliders pass
                    // through each other, unlike in Unity.
                    if (!a.isTrigger && !b.isTrigger)
                    {
                        continue;
                    }
                    // A pair needs no Rigidbody2D here to raise trigger messages. Unity sends
                    // trigger messages only when at least one of the two objects has a
                    // Rigidbody2D.
                    if (ReferenceEquals(a.m_GameObject, b.m_GameObject) || (!ReferenceEquals(owners[i], null) && ReferenceEquals(owners[i], owners[j])))
                    {
                        continue;
                    }
                    Vector2 d = shapes[i].center - shapes[j].center;
                    if (Math.Abs(d.x) > ext[i].x + ext[j].x || Math.Abs(d.y) > ext[i].y + ext[j].y)
                    {
                        continue;
                    }
                    if (Overlap(shapes[i], shapes[j]))
                    {
                        now[Key(a, b)] = new KeyValuePair<Collider2D, Collider2D>(a, b);
                    }
                }
            }

            List<KeyValuePair<Collider2D, Collider2D>> exits = new List<KeyValuePair<Collider2D, Collider2D>>();
            foreach (KeyValuePair<long, KeyValuePair<Collider2D, Collider2D>> old in contacts)
            {
                if (!now.ContainsKey(old.Key))
                {
                    exits.Add(old.Value);
                }
            }
            List<KeyValuePair<Collider2D, Collider2D>> enters = new List<KeyValuePair<Collider2D, Collider2D>>();
            List<KeyValuePair<Collider2D, Collider2D>> stays = new List<KeyValuePair<Collider2D, Collider2D>>();
            foreach (KeyValuePair<long, KeyValuePair<Collider2D, Collider2D>> pair in now)
            {
                (contacts.ContainsKey(pair.Key) ? stays : enters).Add(pair.Value);
            }
            contacts = now;

            foreach (KeyValuePair<Collider2D, Collider2D> p in exits)
            {
                SendPair(p.Key, p.Value, "OnTriggerExit2D");
            }
            foreach (KeyValuePair<Collider2D, Collider2D> p in enters)
            {
                SendPair(p.Key, p.Value, "OnTriggerEnter2D");
            }
            foreach (KeyValuePair<Collider2D, Collider2D> p in stays)
            {
                SendPair(p.Key, p.Value, "OnTriggerStay2D");
            }
        }

        static long Key(Collider2D a, Collider2D b)
        {
            long x = a.GetInstanceID();
            long y = b.GetInstanceID();
            return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
        }

        static void SendPair(Collider2D a, Collider2D b, string message)
        {
            SendTo(a, b, message);
            SendTo(b, a, message);
        }

        // The message goes to the collider's object and, for a compound body, to the rigid body's object too.
        static void SendTo(Collider2D self, Collider2D other, string message)
        {
            if (self.m_Destroyed || self.m_GameObject.m_Destroyed)
            {
                return;
            }
            SendToObject(self.m_GameObject, other, message);
            Rigidbody2D body = self.attachedRigidbody;
            if (!ReferenceEquals(body, null) && !ReferenceEquals(body.m_GameObject, self.m_GameObject) && !body.m_GameObject.m_Destroyed)
            {
                SendToObject(body.m_GameObject, other, message);
            }
        }

        static void SendToObject(GameObject go, Collider2D other, string message)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb.awakened && !mb.m_Destroyed)
                {
                    Messages.Send(mb, message, other);
                }
            }
        }
    }
}

// Stand-in for the Unity engine's physics: Rigidbody, SphereCollider and axis-aligned BoxCollider, contacts with
// OnCollisionEnter / OnTriggerEnter on a new overlap, push-out and reflection, and Physics.Raycast.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        /// <summary>
        /// Never read by Physics.Step, so it turns nothing; Unity integrates it into the body's
        /// rotation.
        /// </summary>
        public Vector3 angularVelocity;
        public bool isKinematic;
        public float drag;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            if (isKinematic) return;
            // Changes velocity at once, with no mass (as if 1) and Time.deltaTime for Force; Unity
            // divides by the body's mass and applies the change during the next physics step.
            velocity = velocity + force * (mode == ForceMode.Impulse ? 1 : Time.deltaTime);
        }
        /// <summary>Bodies here never sleep, so there is nothing to wake.</summary>
        public void WakeUp() { }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        /// <summary>
        /// Looks only on this GameObject; Unity also returns a Rigidbody found on a parent.
        /// </summary>
        public Rigidbody attachedRigidbody { get { return rigidbody; } }
        internal bool Live { get { return !destroyed && go.InScene && go.activeInHierarchy; } }
        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
        internal Vector3 Half
        {
            get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)); }
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        /// <summary>Points from the other collider toward this one.</summary>
        public Vector3 normal;
        public Collider otherCollider;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics
    {
        const int DefaultLayers = ~(1 << 2);
        static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

        static List<Collider> Colliders()
        {
            List<Collider> all = new List<Collider>();
            foreach (GameObject go in Engine.Objects())
                foreach (Component c in go.components)
                    if (c is Collider col && col.Live) all.Add(col);
            return all;
        }

        static bool Moving(Rigidbody rb) { return rb != null && !rb.isKinematic; }

        internal static void Step(float dt)
        {
            List<Rigidbody> bodies = new List<Rigidbody>();
            float fastest = 0;
            foreach (GameObject go in Engine.Objects())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (Moving(rb) && go.InScene && go.activeInHierarchy)
                {
                    // Only drag changes velocity here and no gravity is added, while a Unity
                    // Rigidbody falls under gravity by default.
                    rb.velocity = rb.velocity * Math.Max(0, 1 - rb.drag * dt);
                    bodies.Add(rb);
                    fastest = Math.Max(fastest, rb.velocity.magnitude);
                }
            }
            int steps = Math.Max(1, (int)Math.Ceiling(fastest * dt / 0.05f));
            for (int s = 0; s < steps; s++)
            {
                foreach (Rigidbody rb in bodies)
                    if (Moving(rb) && rb.go.activeInHierarchy) rb.transform.position = rb.transform.position + rb.velocity * (dt / steps);
                Contacts();
            }
        }

        static void Contacts()
        {
            List<Collider> all = Colliders();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    var key = new KeyValuePair<Collider, Collider>(a, b);
                    if (!a.Live || !b.Live || (a.attachedRigidbody == null && b.attachedRigidbody == null)) { touching.Remove(key); continue; }
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && !Moving(a.attachedRigidbody) && !Moving(b.attachedRigidbody)) { touching.Remove(key); continue; }
                    ContactPoint c;
                    float depth;
                    if (!Overlap(a, b, out c, out depth)) { touching.Remove(key); continue; }
                    if (!trigger)
                    {
                        bool ma = Moving(a.attachedRigidbody), mb = Moving(b.attachedRigidbody);
                        float share = ma && mb ? 0.5f : 1f;
                        if (ma) Separate(a.attachedRigidbody, c.normal, depth * share);
                        if (mb) Separate(b.attachedRigidbody, -c.normal, depth * share);
                    }
                    // Only the first step of an overlap sends a message; there is no
                    // OnCollisionStay, OnCollisionExit, OnTriggerStay or OnTriggerExit, which
                    // Unity sends.
                    if (!touching.Add(key)) continue;
                    ContactPoint other = new ContactPoint { point = c.point, normal = -c.normal, otherCollider = a };
                    if (trigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                    else
                    {
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b, contacts = new[] { c } });
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a, contacts = new[] { other } });
                    }
                }
        }

        static void Separate(Rigidbody rb, Vector3 normal, float depth)
        {
            rb.transform.position = rb.transform.position + normal * depth;
            float vn = Vector3.Dot(rb.velocity, normal);
            // Reverses the inward part of the velocity in full, a perfectly elastic bounce; under
            // Unity's default physics material, with bounciness 0, the body would not bounce.
            if (vn < 0) rb.velocity = rb.velocity - normal * (2 * vn);
        }

        /// <summary>The contact as seen from a: its normal points from b toward a.</summary>
        static bool Overlap(Collider a, Collider b, out ContactPoint c, out float depth)
        {
            c = new ContactPoint { otherCollider = b };
            depth = 0;
            if (a is BoxCollider && b is SphereCollider)
            {
                bool hit = Overlap(b, a, out c, out depth);
                c = new ContactPoint { point = c.point, normal = -c.normal, otherCollider = b };
                return hit;
            }
            // Two boxes never overlap here, so box pairs get no push-out or message; Unity detects
            // box-box contacts.
            if (!(a is SphereCollider sa)) return false;
            Vector3 ca = sa.WorldCenter;
            float ra = sa.WorldRadius;
            if (b is SphereCollider sb)
            {
                Vector3 d = ca - sb.WorldCenter;
                float dist = d.magnitude, rb = sb.WorldRadius;
                if (dist >= ra + rb) return false;
                c.normal = dist > 1e-6f ? d / dist : new Vector3(0, 0, 1);
                c.point = sb.WorldCenter + c.normal * rb;
                depth = ra + rb - dist;
                return true;
            }
            BoxCollider box = (BoxCollider)b;
            Vector3 bc = box.WorldCenter, h = box.Half;
            Vector3 q = new Vector3(Mathf.Clamp(ca.x, bc.x - h.x, bc.x + h.x), Mathf.Clamp(ca.y, bc.y - h.y, bc.y + h.y), Mathf.Clamp(ca.z, bc.z - h.z, bc.z + h.z));
            Vector3 off = ca - q;
            float len = off.magnitude;
            if (len >= ra) return false;
            if (len > 1e-6f)
            {
                c.normal = off / len;
                c.point = q;
                depth = ra - len;
                return true;
            }
            // The centre is inside the box: leave by the nearest face.
            Vector3 rel = ca - bc;
            float[] gap = { h.x - Math.Abs(rel.x), h.y - Math.Abs(rel.y), h.z - Math.Abs(rel.z) };
            int axis = gap[0] <= gap[1] && gap[0] <= gap[2] ? 0 : gap[1] <= gap[2] ? 1 : 2;
            float[] r = { rel.x, rel.y, rel.z };
            float sign = r[axis] >= 0 ? 1 : -1;
            c.normal = new Vector3(axis == 0 ? sign : 0, axis == 1 ? sign : 0, axis == 2 ? sign : 0);
            c.point = ca + c.normal * gap[axis];
            depth = gap[axis] + ra;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultLayers)
        {
            hitInfo = new RaycastHit();
            float best = distance;
            foreach (Collider col in Colliders())
            {
                if ((layerMask & (1 << col.gameObject.layer)) == 0) continue;
                float t;
                if (Cast(col, ray.origin, ray.direction, out t) && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = col, point = ray.origin + ray.direction * t };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity)
        {
            hitInfo = new RaycastHit();
            return direction.magnitude > 1e-6f && Raycast(new Ray(origin, direction), out hitInfo, distance);
        }

        /// <summary>Distance along the ray to the collider's surface; false where the ray starts inside it.</summary>
        static bool Cast(Collider col, Vector3 o, Vector3 d, out float t)
        {
            t = 0;
            Vector3 c = col.WorldCenter;
            if (col is SphereCollider s)
            {
                Vector3 oc = o - c;
                float r = s.WorldRadius, b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - r * r;
                if (cc <= 0 || b * b - cc < 0) return false;
                t = -b - (float)Math.Sqrt(b * b - cc);
                return t >= 0;
            }
            Vector3 h = ((BoxCollider)col).Half;
            float[] oo = { o.x - c.x, o.y - c.y, o.z - c.z }, dd = { d.x, d.y, d.z }, hh = { h.x, h.y, h.z };
            if (Math.Abs(oo[0]) < hh[0] && Math.Abs(oo[1]) < hh[1] && Math.Abs(oo[2]) < hh[2]) return false;
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dd[i]) < 1e-9f)
                {
                    if (Math.Abs(oo[i]) > hh[i]) return false;
                    continue;
                }
                float t1 = (-hh[i] - oo[i]) / dd[i], t2 = (hh[i] - oo[i]) / dd[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            t = near;
            return near <= far;
        }
    }
}

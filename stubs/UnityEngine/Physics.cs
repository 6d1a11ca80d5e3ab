// Stand-in for the Unity engine: 2D boxes with trigger messages and ray casts, bodies that move by their
// velocity, and the 3D box that the pointer's ray is cast against.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;

        internal virtual Vector2 Size { get { return Vector2.zero; } }

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

        // A collider taken out of play stops touching, so it enters again when it comes back.
        internal override void OnDeactivate()
        {
            base.OnDeactivate();
            Physics2D.Forget(id);
        }

        internal void Bounds(out Vector2 min, out Vector2 max)
        {
            Vector2 c = transform.position, s = Size, l = transform.lossyScale;
            Vector2 half = new Vector2(System.Math.Abs(s.x * l.x), System.Math.Abs(s.y * l.y)) / 2;
            min = c - half;
            max = c + half;
        }
    }

    // A box of size 1×1 by default, scaled by its object's scale.
    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override Vector2 Size { get { return size; } }
    }

    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public float gravityScale = 1;
        public float mass = 1;
        float angularVelocity;

        // A force is applied over one physics step of fixedDeltaTime.
        public void AddForce(Vector2 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }

        // Turns in degrees per second, taking the body's inertia as its mass.
        public void AddTorque(float torque) { angularVelocity += torque * Time.fixedDeltaTime / mass / Mathf.Deg2Rad; }

        // A body taken out of play keeps no speed.
        internal override void OnDeactivate()
        {
            velocity = Vector2.zero;
            angularVelocity = 0;
        }

        internal void Move(float dt)
        {
            if (!isKinematic)
            {
                velocity.y -= 9.81f * gravityScale * dt;
            }
            transform.position = transform.position + (Vector3)(velocity * dt);
            if (angularVelocity != 0)
            {
                Vector3 e = transform.rotation.eulerAngles;
                transform.rotation = Quaternion.Euler(e.x, e.y, e.z + angularVelocity * dt);
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
    }

    public static class Physics2D
    {
        static HashSet<long> touching = new HashSet<long>();

        // Moves the bodies, then sends OnTriggerEnter2D to the scripts of both objects of each pair of
        // colliders that has just begun to overlap, where one of them is a trigger.
        internal static void Simulate(float dt)
        {
            var colliders = new List<Collider2D>();
            foreach (Component c in Engine.components.ToArray())
            {
                if (c is Rigidbody2D body && !c.destroyed && c.gameObject.activeInHierarchy)
                {
                    body.Move(dt);
                }
                else if (c is Collider2D col && col.Live)
                {
                    colliders.Add(col);
                }
            }
            var now = new HashSet<long>();
            var entered = new List<Collider2D[]>();
            var min = new Vector2[colliders.Count];
            var max = new Vector2[colliders.Count];
            for (int i = 0; i < colliders.Count; i++)
            {
                colliders[i].Bounds(out min[i], out max[i]);
            }
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y)
                    {
                        long key = (long)System.Math.Min(a.id, b.id) << 32 | (uint)System.Math.Max(a.id, b.id);
                        now.Add(key);
                        if (!touching.Contains(key))
                        {
                            entered.Add(new[] { a, b });
                        }
                    }
                }
            }
            touching = now;
            foreach (Collider2D[] pair in entered)
            {
                for (int k = 0; k < 2; k++)
                {
                    if (pair[0].Live && pair[1].Live)
                    {
                        Engine.SendAll(pair[k].gameObject, "OnTriggerEnter2D", pair[1 - k]);
                    }
                }
            }
        }

        internal static void Forget(int id)
        {
            touching.RemoveWhere(k => (int)(k >> 32) == id || (int)k == id);
        }

        // The nearest collider on a layer in the mask that the ray meets within distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float best = distance;
            foreach (Component c in Engine.components)
            {
                if (c is Collider2D col && col.Live && (layerMask & 1 << col.gameObject.layer) != 0)
                {
                    col.Bounds(out Vector2 min, out Vector2 max);
                    float t0 = 0, t1 = best;
                    if (Slab(origin.x, direction.x, min.x, max.x, ref t0, ref t1) && Slab(origin.y, direction.y, min.y, max.y, ref t0, ref t1))
                    {
                        best = t0;
                        hit.collider = col;
                        hit.point = origin + direction * t0;
                    }
                }
            }
            return hit;
        }

        // Narrows [t0, t1] to where the ray lies between min and max along one axis.
        internal static bool Slab(float origin, float direction, float min, float max, ref float t0, ref float t1)
        {
            if (direction == 0)
            {
                return origin >= min && origin <= max;
            }
            float a = (min - origin) / direction, b = (max - origin) / direction;
            t0 = System.Math.Max(t0, System.Math.Min(a, b));
            t1 = System.Math.Min(t1, System.Math.Max(a, b));
            return t0 <= t1;
        }
    }

    public class Collider : Behaviour
    {
    }

    // A box of size 1 on each axis, scaled by its object's scale.
    public sealed class BoxCollider : Collider
    {
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.MaxValue;
            foreach (Component c in Engine.components)
            {
                if (c is BoxCollider box && box.enabled && !box.destroyed && box.gameObject.activeInHierarchy)
                {
                    Vector3 p = box.transform.position, s = box.transform.lossyScale;
                    float t0 = 0, t1 = best;
                    if (Physics2D.Slab(ray.origin.x, ray.direction.x, p.x - s.x / 2, p.x + s.x / 2, ref t0, ref t1)
                        && Physics2D.Slab(ray.origin.y, ray.direction.y, p.y - s.y / 2, p.y + s.y / 2, ref t0, ref t1)
                        && Physics2D.Slab(ray.origin.z, ray.direction.z, p.z - s.z / 2, p.z + s.z / 2, ref t0, ref t1))
                    {
                        best = t0;
                        hit.collider = box;
                    }
                }
            }
            return hit.collider != null;
        }
    }
}

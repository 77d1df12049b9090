// Stand-in for Unity's engine, written for these scripts: axis-aligned box colliders and rays.
using System;

namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 apart = other.transform.position - transform.position;
            return MathF.Abs(apart.x) < (size.x + other.size.x) / 2 && MathF.Abs(apart.y) < (size.y + other.size.y) / 2;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public float distance;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector3 start = origin;
            Vector3 step = ((Vector3)direction).normalized;
            var nearest = new RaycastHit2D();
            foreach (var box in Engine.Live<BoxCollider2D>())
            {
                Vector3 centre = box.transform.position;
                float enter = 0, exit = distance;
                // A box holding the ray's origin is never hit in this stub, while Unity by default
                // also reports a collider the ray starts inside.
                bool holdsOrigin = MathF.Abs(start.x - centre.x) < box.size.x / 2 && MathF.Abs(start.y - centre.y) < box.size.y / 2;
                if ((layerMask & (1 << box.gameObject.layer)) == 0 || holdsOrigin ||
                    !Slab(start.x, step.x, centre.x, box.size.x / 2, ref enter, ref exit) ||
                    !Slab(start.y, step.y, centre.y, box.size.y / 2, ref enter, ref exit) ||
                    (nearest && enter >= nearest.distance))
                {
                    continue;
                }
                nearest = new RaycastHit2D { collider = box, point = start + step * enter, distance = enter };
            }
            return nearest;
        }

        // Narrows [enter, exit] to where the ray is within the box along one axis; false when that leaves nothing.
        static bool Slab(float start, float step, float centre, float half, ref float enter, ref float exit)
        {
            if (step == 0)
            {
                return MathF.Abs(start - centre) < half;
            }
            float near = (centre - half - start) / step, far = (centre + half - start) / step;
            enter = MathF.Max(enter, MathF.Min(near, far));
            exit = MathF.Min(exit, MathF.Max(near, far));
            return enter <= exit;
        }
    }
}

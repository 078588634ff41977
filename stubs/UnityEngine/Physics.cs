// Stand-in for the Unity engine's physics, which is not rebuilt here: axis-aligned boxes, rays
// against them, and a stored velocity (the host places the car).
using System;

namespace UnityEngine
{
    /// <summary>An axis-aligned box of size centred on its object's position.</summary>
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;

        internal float Min(int axis) => transform.position[axis] - size[axis] / 2;

        internal float Max(int axis) => transform.position[axis] + size[axis] / 2;

        internal bool Overlaps(Collider other)
        {
            for (int i = 0; i < 3; i++)
                if (Max(i) < other.Min(i) || other.Max(i) < Min(i)) return false;
            return true;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray enters; colliders holding the origin are skipped.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            foreach (Collider box in Player.Colliders())
            {
                float enter = 0, exit = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float o = origin[i], d = direction[i] / length, min = box.Min(i), max = box.Max(i);
                    inside &= o >= min && o <= max;
                    if (d == 0)
                    {
                        if (o < min || o > max) exit = -1;
                        continue;
                    }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (!inside && enter <= exit && (hitInfo.collider == null || enter < hitInfo.distance))
                    hitInfo = new RaycastHit { distance = enter, collider = box };
            }
            return hitInfo.collider != null;
        }
    }
}

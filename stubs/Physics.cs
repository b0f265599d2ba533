// Stand-in for Unity's physics (UnityEngine.Rigidbody, colliders, joints, Physics, rays and the
// collision messages' types): plain boxes and velocities, stepped by Host.StepPhysics. No bouncing.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool useGravity = true;
        public Vector3 velocity { get; set; }
        internal Vector3 force;

        /// <summary>A force over the next physics step: velocity grows by force / mass * step.</summary>
        public void AddForce(Vector3 force) => this.force += force;
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
    }

    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>The Rigidbody on this object or the nearest one above it.</summary>
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody body) return body;
                return null;
            }
        }

        /// <summary>The world box of this collider, if it takes part in the box tests.</summary>
        internal virtual bool Box(out WorldBox box) { box = default; return false; }

        /// <summary>A local box, turned with this object.</summary>
        private protected bool Box(Vector3 localCentre, Vector3 size, out WorldBox box)
        {
            box = new WorldBox { centre = transform.TransformPoint(localCentre), half = size / 2, turn = transform.rotation };
            return true;
        }
    }

    /// <summary>A box in the world: its centre, its half sizes along its own axes, and how it is turned.</summary>
    internal struct WorldBox
    {
        public Vector3 centre, half;
        public Quaternion turn;

        public Vector3 Axis(int i) => turn * (i == 0 ? Vector3.right : i == 1 ? Vector3.up : Vector3.forward);
        public Vector3 ToLocal(Vector3 direction) => Quaternion.Inverse(turn) * direction;

        /// <summary>How far the box reaches from its centre along an axis (scaled by the axis's length).</summary>
        float Reach(Vector3 axis) => half.x * Math.Abs(Vector3.Dot(Axis(0), axis)) + half.y * Math.Abs(Vector3.Dot(Axis(1), axis))
            + half.z * Math.Abs(Vector3.Dot(Axis(2), axis));

        /// <summary>Whether the two turned boxes overlap: no face axis, nor any cross of two edges, separates them.</summary>
        public bool Overlaps(WorldBox o)
        {
            var d = o.centre - centre;
            for (int i = 0; i < 15; i++)
            {
                var axis = i < 3 ? Axis(i) : i < 6 ? o.Axis(i - 3) : Vector3.Cross(Axis((i - 6) / 3), o.Axis((i - 6) % 3));
                if (axis.sqrMagnitude > 1e-6f && Math.Abs(Vector3.Dot(d, axis)) >= Reach(axis) + o.Reach(axis)) return false;
            }
            return true;
        }

        /// <summary>The point of the box nearest to p.</summary>
        public Vector3 Nearest(Vector3 p)
        {
            var l = ToLocal(p - centre);
            return centre + turn * new Vector3(Math.Clamp(l.x, -half.x, half.x), Math.Clamp(l.y, -half.y, half.y), Math.Clamp(l.z, -half.z, half.z));
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override bool Box(out WorldBox box) => Box(center, size, out box);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        internal override bool Box(out WorldBox box) => Box(Vector3.zero, new Vector3(2 * radius, height, 2 * radius), out box);

        /// <summary>Moves by speed times the frame time, then reports each solid collider it touches.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            transform.position += speed * Time.deltaTime;
            var hits = Host.Live<Collider>().Where(c => c != this && !c.isTrigger && Host.Touch(this, c)).ToList();
            foreach (var c in hits)
                Host.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = c });
            return hits.Count > 0;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
    }

    public class FixedJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Collider otherCollider;
    }

    /// <summary>What a collider is told of the other one it ran into.</summary>
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>The nearest collider box that the ray enters within the distance, tested in the box's own axes.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in Host.Live<Collider>())
            {
                if (!c.Box(out var box)) continue;
                Vector3 origin = box.ToLocal(ray.origin - box.centre), direction = box.ToLocal(ray.direction);
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = Axis(origin, i), d = Axis(direction, i), h = Axis(box.half, i);
                    if (Math.Abs(d) < 1e-9f) { if (Math.Abs(o) > h) near = far + 1; continue; }
                    float t1 = (-h - o) / d, t2 = (h - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near > 0)
                {
                    best = near;
                    hitInfo = new RaycastHit { collider = c };
                }
            }
            return hitInfo.collider != null;
        }

        internal static float Axis(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
    }
}

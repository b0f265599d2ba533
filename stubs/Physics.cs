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

        /// <summary>The world box of this collider (centre and half sizes), if it takes part in the box tests.</summary>
        internal virtual bool Box(out Vector3 centre, out Vector3 half) { centre = half = Vector3.zero; return false; }

        /// <summary>The world-axis box around a local box turned with this object.</summary>
        protected bool Box(Vector3 localCentre, Vector3 size, out Vector3 centre, out Vector3 half)
        {
            var r = transform.rotation;
            Vector3 ax = r * new Vector3(size.x / 2, 0, 0), ay = r * new Vector3(0, size.y / 2, 0), az = r * new Vector3(0, 0, size.z / 2);
            centre = transform.TransformPoint(localCentre);
            half = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override bool Box(out Vector3 c, out Vector3 half) => Box(center, size, out c, out half);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        internal override bool Box(out Vector3 c, out Vector3 half) => Box(Vector3.zero, new Vector3(2 * radius, height, 2 * radius), out c, out half);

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

        /// <summary>The nearest collider box that the ray enters within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float best = maxDistance;
            foreach (var c in Host.Live<Collider>())
            {
                if (!c.Box(out var centre, out var half)) continue;
                float near = 0, far = best;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = Axis(ray.origin - centre, i), d = Axis(ray.direction, i), h = Axis(half, i);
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

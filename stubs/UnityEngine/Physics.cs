// Stand-in for the Unity engine's physics (UnityEngine), kept plain: bodies move by their velocity
// each fixed step, colliders are axis-aligned boxes that send OnTriggerEnter / OnCollisionEnter
// when they start to overlap, rays hit the nearest box, and wheels read the body they hang on.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Step moves the simulation forward in three passes. First it drives each wheel. Then it moves
    /// each free body by its velocity. Last it compares every pair of boxes and sends an enter
    /// message only on the step the pair starts to touch, keeping the touching set for the next
    /// step. Unlike Unity, there is no gravity, no angular velocity, no push-back between bodies,
    /// and no exit or stay messages. Boxes also ignore the transform's rotation and scale.
    /// </summary>
    public enum ForceMode
    {
        Force,
        Acceleration,
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        FreezeRotationZ = 64,
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public float mass = 1f;
        public bool isKinematic;
        public Vector3 centerOfMass;
        public RigidbodyConstraints constraints;

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            // The velocity changes at once, using Time.deltaTime, whereas Unity applies an added
            // force during its next physics step.
            Vector3 f = transform.rotation * force;
            float dt = Time.deltaTime;
            velocity += mode == ForceMode.Acceleration ? f * dt : f * dt / mass;
        }

        public Vector3 GetPointVelocity(Vector3 worldPoint)
        {
            // Gives the body's velocity at every point, where Unity also adds the body's spin
            // about its centre of mass.
            return velocity;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = Vector3.one;
        public Vector3 center;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
                    if (rb != null)
                    {
                        return rb;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The box ignores the transform's rotation and scale, both of which Unity's box collider
        /// follows.
        /// </summary>
        internal Vector3 Min
        {
            get { return transform.position + center - size / 2f; }
        }

        internal Vector3 Max
        {
            get { return transform.position + center + size / 2f; }
        }

        internal bool Contains(Vector3 p)
        {
            Vector3 min = Min, max = Max;
            return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
        }

        internal bool Overlaps(Collider other)
        {
            Vector3 a0 = Min, a1 = Max, b0 = other.Min, b1 = other.Max;
            return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class TerrainCollider : Collider
    {
    }

    public class Collision
    {
        public Collider collider { get; internal set; }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public Collider collider;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Clear()
        {
            touching.Clear();
        }

        static List<Collider> Boxes()
        {
            return Host.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>())
                .Where(c => c.enabled && !c.destroyed && !(c is WheelCollider))
                .ToList();
        }

        internal static void Step(float dt)
        {
            foreach (WheelCollider wheel in Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<WheelCollider>()).ToList())
            {
                wheel.Drive(dt);
            }
            foreach (GameObject go in Host.objects.ToList())
            {
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb == null || rb.isKinematic || !go.activeInHierarchy)
                {
                    continue;
                }
                rb.velocity *= Math.Max(0f, 1f - rb.drag * dt);
                go.transform.position += rb.velocity * dt;
            }

            List<Collider> boxes = Boxes();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider a = boxes[i], b = boxes[j];
                    Rigidbody ra = a.attachedRigidbody, rbB = b.attachedRigidbody;
                    if ((ra == null && rbB == null) || ra == rbB || !a.Overlaps(b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                    {
                        continue;
                    }
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.Send(a.gameObject, "OnTriggerEnter", b);
                        Host.Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Host.Send(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                        Host.Send(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                    }
                }
            }
            touching = now;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            foreach (Collider c in Boxes())
            {
                Vector3 min = c.Min, max = c.Max;
                float tEnter = float.MinValue, tExit = float.MaxValue;
                int axis = -1;
                bool miss = false;
                for (int k = 0; k < 3 && !miss; k++)
                {
                    float o = k == 0 ? ray.origin.x : k == 1 ? ray.origin.y : ray.origin.z;
                    float d = k == 0 ? ray.direction.x : k == 1 ? ray.direction.y : ray.direction.z;
                    float lo = k == 0 ? min.x : k == 1 ? min.y : min.z;
                    float hi = k == 0 ? max.x : k == 1 ? max.y : max.z;
                    if (Math.Abs(d) < 1e-8f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t0 = (lo - o) / d, t1 = (hi - o) / d;
                    if (t0 > t1)
                    {
                        float s = t0;
                        t0 = t1;
                        t1 = s;
                    }
                    if (t0 > tEnter)
                    {
                        tEnter = t0;
                        axis = k;
                    }
                    tExit = Math.Min(tExit, t1);
                }
                if (miss || axis < 0 || tEnter < 0 || tEnter > tExit || tEnter >= best)
                {
                    continue;
                }
                best = tEnter;
                Vector3 normal = Vector3.zero;
                float dir = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
                float sign = dir > 0 ? -1f : 1f;
                if (axis == 0) normal.x = sign;
                if (axis == 1) normal.y = sign;
                if (axis == 2) normal.z = sign;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * tEnter, normal = normal, collider = c };
            }
            return best < float.MaxValue;
        }
    }

    public struct WheelHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float sidewaysSlip;
        public Collider collider;
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;

        /// <summary>Follows the forward speed of the body the wheel hangs on.</summary>
        public float rpm
        {
            get
            {
                Rigidbody rb = attachedRigidbody;
                if (rb == null)
                {
                    return 0f;
                }
                float speed = Vector3.Dot(rb.velocity, rb.transform.forward);
                return speed / (2f * Mathf.PI * radius) * 60f;
            }
        }

        /// <summary>
        /// Motor torque pushes the body along its forward axis; brake torque slows it to a stop; a
        /// steered wheel turns the body as a bicycle turns, by speed and angle over the wheelbase
        /// (twice the wheel's distance from the body's centre). The tyre's grip takes away the
        /// body's sideways speed a little each step, so a turn or a shove slides for a while.
        /// </summary>
        internal void Drive(float dt)
        {
            Rigidbody rb = attachedRigidbody;
            if (!enabled || rb == null || rb.isKinematic)
            {
                return;
            }
            Vector3 forward = rb.transform.forward;
            rb.velocity += forward * (motorTorque / radius / rb.mass * dt);
            float speed = Vector3.Dot(rb.velocity, forward);
            float slowing = Math.Min(Math.Abs(speed), Math.Abs(brakeTorque) / radius / rb.mass * dt);
            rb.velocity -= forward * (Math.Sign(speed) * slowing);
            if (steerAngle != 0 && transform.parent != null)
            {
                float wheelbase = Math.Max(0.2f, 2f * Math.Abs(transform.localPosition.z));
                double yaw = speed / wheelbase * Math.Tan(steerAngle * Math.PI / 180.0) * dt * 180.0 / Math.PI;
                Quaternion turn = Quaternion.AngleAxis((float)yaw, Vector3.up);
                rb.transform.rotation = turn * rb.transform.rotation;
            }
            Vector3 right = rb.transform.right;
            rb.velocity -= right * (Vector3.Dot(rb.velocity, right) * Math.Min(1f, 2f * dt));
        }

        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            // Gives the wheel's own transform with only the steer angle turned in. Unity's pose
            // also carries suspension travel and wheel spin.
            pos = transform.position;
            quat = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
        }

        public bool GetGroundHit(out WheelHit hit)
        {
            Rigidbody rb = attachedRigidbody;
            Vector3 point = transform.position - Vector3.up * radius;
            Collider ground = Host.objects.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<Collider>())
                .FirstOrDefault(c => c.enabled && !(c is WheelCollider) && !(c is TerrainCollider) && c.attachedRigidbody != rb && c.Contains(point));
            if (ground == null && Terrain.activeTerrain != null)
            {
                ground = Terrain.activeTerrain.GetComponent<Collider>();
            }
            hit = new WheelHit
            {
                point = point,
                normal = Vector3.up,
                sidewaysSlip = rb == null ? 0f : Vector3.Dot(rb.velocity, transform.right),
                collider = ground,
            };
            // Always reports a hit with a straight-up normal, even when no ground collider was
            // found, where Unity returns false for a wheel off the ground.
            return true;
        }
    }
}

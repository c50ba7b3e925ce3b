// Stand-in for the Unity engine's physics, without collision detection: the host delivers OnTriggerEnter/Stay/Exit,
// OnCollisionEnter and OnControllerColliderHit as the physics engine would. Rigidbodies integrate force, velocity
// and gravity each fixed step unless kinematic; the layer collision table is kept. Raycasts test the enabled box and
// sphere colliders of active objects as axis-aligned boxes; a CharacterController moving down stops on the top of a
// non-trigger box whose layer collides with its own, and reports CollisionFlags.Below then.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum CollisionFlags { None = 0, Sides = 1, CollidedSides = 1, Above = 2, CollidedAbove = 2, Below = 4, CollidedBelow = 4 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic;
        Vector3 force;

        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z), ForceMode.Force);
        public void AddForce(Vector3 f, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: force += f / mass; break;
                case ForceMode.Acceleration: force += f; break;
                case ForceMode.Impulse: velocity += f / mass; break;
                default: velocity += f; break;
            }
        }
        public Vector3 centerOfMass;
        /// <summary>
        /// Both AddTorque overloads do nothing in this stub, and angularVelocity never changes,
        /// unlike Unity, where torque turns a non-kinematic body.
        /// </summary>
        public void AddTorque(Vector3 t) { }
        public void AddTorque(float x, float y, float z) { }
        /// <summary>
        /// The position is ignored, so no torque results, unlike Unity, where a force applied away
        /// from the centre of mass also turns the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 f, Vector3 position) => AddForce(f);
        public void AddForceAtPosition(Vector3 f, Vector3 position, ForceMode mode) => AddForce(f, mode);
        /// <summary>
        /// Both set the transform at once, unlike Unity, which applies MovePosition and
        /// MoveRotation during the next physics step.
        /// </summary>
        public void MoveRotation(Quaternion r) => transform.rotation = r;
        public void MovePosition(Vector3 p) => transform.position = p;

        internal void Step(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            Vector3 a = force + (useGravity ? Physics.gravity : Vector3.zero);
            force = Vector3.zero;
            velocity = (velocity + a * dt) * Mathf.Clamp01(1 - drag * dt);
            transform.position += velocity * dt;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        /// <summary>The world box a box or sphere collider fills; false for other colliders.</summary>
        internal virtual bool Box(out Vector3 min, out Vector3 max) { min = max = Vector3.zero; return false; }
        internal static IEnumerable<Collider> Active() =>
            Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled);
        protected bool Box(Vector3 center, Vector3 half, out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.position + Vector3.Scale(center, transform.lossyScale);
            half = new Vector3(Mathf.Abs(half.x), Mathf.Abs(half.y), Mathf.Abs(half.z));
            min = c - half; max = c + half;
            return true;
        }
    }
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one, center;
        internal override bool Box(out Vector3 min, out Vector3 max) => Box(center, Vector3.Scale(size / 2, transform.lossyScale), out min, out max);
    }
    public class SphereCollider : Collider
    {
        public float radius = 0.5f; public Vector3 center;
        internal override bool Box(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            return Box(center, new Vector3(r, r, r), out min, out max);
        }
    }

    /// <summary>What the physics engine hands OnCollisionEnter; the host builds it.</summary>
    public class Collision
    {
        public Collider collider;
        public Collision(Collider other) { collider = other; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    /// <summary>What the physics engine hands OnControllerColliderHit; the host builds it.</summary>
    public class ControllerColliderHit
    {
        public Collider collider;
        public ControllerColliderHit(Collider other) { collider = other; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public class CharacterController : Collider
    {
        public float height = 2, radius = 0.5f;
        public bool detectCollisions = true;
        public Vector3 center, velocity;
        public CollisionFlags collisionFlags { get; private set; }
        public CollisionFlags Move(Vector3 motion)
        {
            collisionFlags = CollisionFlags.None;
            Vector3 p = transform.position, s = transform.lossyScale;
            float bottom = p.y + (center.y - height / 2) * s.y, r = radius * Mathf.Abs(s.x);
            if (motion.y < 0)
                foreach (var box in Active().OfType<BoxCollider>())
                    if (!box.isTrigger && !Physics.GetIgnoreLayerCollision(gameObject.layer, box.gameObject.layer) && box.Box(out var min, out var max)
                        && max.y <= bottom + 1e-4f && max.y > bottom + motion.y && p.x + motion.x + r > min.x && p.x + motion.x - r < max.x && p.z >= min.z && p.z <= max.z)
                    {
                        motion.y = max.y - bottom;
                        collisionFlags = CollisionFlags.Below;
                    }
            transform.position += motion;
            velocity = Time.deltaTime > 0 ? motion / Time.deltaTime : Vector3.zero;
            return collisionFlags;
        }
    }

    /// <summary>A hinge; its angle is what the host's physics sets.</summary>
    public class HingeJoint : Component
    {
        public float angle;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
        static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();

        internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); ignoredLayers.Clear(); ignoredPairs.Clear(); }
        static (int, int) Key(int a, int b) => a < b ? (a, b) : (b, a);
        public static void IgnoreLayerCollision(int a, int b) => IgnoreLayerCollision(a, b, true);
        public static void IgnoreLayerCollision(int a, int b, bool ignore) { if (ignore) ignoredLayers.Add(Key(a, b)); else ignoredLayers.Remove(Key(a, b)); }
        public static bool GetIgnoreLayerCollision(int a, int b) => ignoredLayers.Contains(Key(a, b));
        public static void IgnoreCollision(Collider a, Collider b) => IgnoreCollision(a, b, true);
        /// <summary>
        /// The pair is stored in argument order and nothing here reads it, so it affects neither
        /// raycasts nor CharacterController.Move, and undoing it with the colliders swapped leaves
        /// the entry; Unity treats the pair as unordered.
        /// </summary>
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { if (ignore) ignoredPairs.Add((a, b)); else ignoredPairs.Remove((a, b)); }

        /// <summary>
        /// Overloads without a mask pass -1, so every layer can be hit, unlike Unity, whose default
        /// mask leaves out the Ignore Raycast layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) => Raycast(origin, direction, out hit, Mathf.Infinity, -1);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) => Raycast(origin, direction, out hit, distance, -1);
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) => Raycast(ray.origin, ray.direction, out hit, distance, -1);
        /// <summary>The nearest collider box the ray enters within the distance; a box the ray starts in is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance, int mask)
        {
            hit = default;
            Vector3 d = direction.normalized;
            foreach (var c in Collider.Active().Where(c => (mask & 1 << c.gameObject.layer) != 0))
            {
                if (!c.Box(out var min, out var max)) continue;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (d[i] == 0) { if (origin[i] < min[i] || origin[i] > max[i]) far = -1; continue; }
                    float a = (min[i] - origin[i]) / d[i], b = (max[i] - origin[i]) / d[i];
                    near = Mathf.Max(near, Mathf.Min(a, b)); far = Mathf.Min(far, Mathf.Max(a, b));
                }
                if (near < 0 || near > far || near > distance || hit.collider != null && near >= hit.distance) continue;
                hit = new RaycastHit { point = origin + d * near, distance = near, collider = c };
            }
            return hit.collider != null;
        }
    }
}

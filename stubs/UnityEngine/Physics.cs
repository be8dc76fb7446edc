// Stand-in for the Unity engine, not the engine: colliders and bodies with no physics simulation.
// The host delivers trigger contacts and collisions itself (GameObject.SendMessage); CheckCapsule
// compares bounding boxes.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>Host side: the box the collider fills, centred on its object.</summary>
        public Vector3 size = new Vector3(1, 1, 1);

        public virtual Bounds bounds => new Bounds(transform.position, size);
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        public override Bounds bounds => new Bounds(transform.position, new Vector3(2 * radius, height, 2 * radius));
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>An impulse on a body of mass 1 adds the force to its velocity.</summary>
        public void AddForce(float x, float y, float z, ForceMode mode) => velocity += new Vector3(x, y, z);
    }

    public enum ForceMode { Impulse }

    public class Collision
    {
        /// <summary>Host side: a collision with other.</summary>
        public Collision(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public struct LayerMask
    {
        int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        /// <summary>True when an enabled collider of an active object in one of the mask's layers
        /// overlaps the capsule's bounding box.</summary>
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask)
        {
            var size = new Vector3(Math.Abs(end.x - start.x), Math.Abs(end.y - start.y), Math.Abs(end.z - start.z));
            var capsule = new Bounds((start + end) * 0.5f, size + new Vector3(2 * radius, 2 * radius, 2 * radius));
            return GameObject.scene
                .Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0)
                .SelectMany(o => o.components.OfType<Collider>())
                .Any(c => c.enabled && c.bounds.Intersects(capsule));
        }
    }
}

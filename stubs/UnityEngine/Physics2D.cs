// Stand-in for Unity's 2D physics and renderers: a plain body that velocity moves, colliders found by
// distance, and the renderer fields the game's scripts set.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Mass and inertia 1, no gravity: forces and torques change the velocities, and each physics
    /// step moves the position and rotation by them.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float rotation;

        public void AddForce(Vector2 force)
        {
            velocity += force * EngineLoop.FixedSeconds;
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * EngineLoop.FixedSeconds;
        }

        public void MoveRotation(float angle)
        {
            rotation = angle;
        }

        internal void Step(float seconds)
        {
            transform.position += (Vector3)(velocity * seconds);
            rotation += angularVelocity * seconds;
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        internal Collision2D(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return EngineLoop.Active<Collider2D>().Where(c => ((Vector2)c.transform.position - point).magnitude <= radius).ToArray();
        }
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
    }

    public class ParticleSystem : Component
    {
    }
}

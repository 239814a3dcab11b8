// A stand-in for the Unity engine: 2D bodies and colliders. Bodies fall and move; there is no
// collision detection: Engine.ReportCollision and Engine.ReportTrigger report contacts.
namespace UnityEngine
{
    /// <summary>
    /// A body whose position and rotation are its transform's.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1;
        public bool isKinematic { get; set; }
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        public float rotation
        {
            get => transform.localEulerAngles.z;
            set => transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, value);
        }

        public void MovePosition(Vector2 newPosition)
        {
            position = newPosition;
        }

        public void MoveRotation(float angle)
        {
            rotation = angle;
        }

        /// <summary>
        /// An impulse adds force / mass to the velocity; a force does so over one step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += force * ((mode == ForceMode2D.Impulse ? 1 : Engine.FrameTime) / mass);
        }

        /// <summary>
        /// As AddForce; the body does not spin, so the point does not matter.
        /// </summary>
        public void AddForceAtPosition(Vector2 force, Vector2 position, ForceMode2D mode = ForceMode2D.Force)
        {
            AddForce(force, mode);
        }

        internal void Step(float seconds)
        {
            if (!isKinematic)
            {
                velocity += new Vector2(0, -9.81f) * seconds;
                position += velocity * seconds;
            }
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public class Collider2D : Component
    {
        public Rigidbody2D attachedRigidbody
        {
            get => GetComponentInParent<Rigidbody2D>();
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class EdgeCollider2D : Collider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    /// <summary>
    /// Holds a hinged body; the scripts only fetch it.
    /// </summary>
    public class HingeJoint2D : Component
    {
    }

    /// <summary>
    /// A contact as the receiver sees it: gameObject, rigidbody and collider are the other
    /// party's, otherCollider is the receiver's own.
    /// </summary>
    public class Collision2D
    {
        internal Collision2D(Collider2D other, Collider2D own)
        {
            collider = other;
            otherCollider = own;
        }

        public Collider2D collider { get; }
        public Collider2D otherCollider { get; }
        public GameObject gameObject => collider.gameObject;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }
}

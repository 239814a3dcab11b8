/*
 * Spins the ball's visual root each physics step in step with its 2D velocity: about world x by
 * the negated y velocity, and about world y by the x velocity.
 */
using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// User-defined script that represents the pinball.
    /// </summary>
    public class Pinball : MonoBehaviour
    {
        [SerializeField]
        private GameObject root;

        private Rigidbody2D body;

        private void Start()
        {
            body = GetComponent<Rigidbody2D>();
        }
        private void FixedUpdate()
        {
            Vector2 velocity = body.velocity;
            velocity.y *= -1f;
            root.transform.Rotate(velocity.y, velocity.x, 0, Space.World);
        }
    }
}

using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// User-defined script that represents a flipper.
    /// </summary>
    public abstract class Flipper : GameMapComponent
    {
        [SerializeField]
        protected float maxAngle = 40;
        [SerializeField]
        protected float acceleration = 2;
        /// <summary>
        /// The flipper's max angle.
        /// </summary>
        public float MaxAngle
        {
            // Inverted flippers rotate in the negative direction, so the signed maximum is
            // negated.
            get=> Inverted ? -maxAngle : maxAngle;
        }
        /// <summary>
        /// The flipper's acceleration.
        /// </summary>
        public float Acceleration
        {
            get => Inverted ? -acceleration : acceleration;
        }

        protected Rigidbody2D body;
        protected HingeJoint2D hinge;
        protected float velocity = 0;
        protected bool flipUp;

        /// <summary>
        /// Checks if the flipper is a child of a parent flipper. They share the same pivot point, but are inverted.
        /// </summary>
        protected abstract bool Inverted { get; }

        /// <summary>
        /// Gets the flipper's rotation value.
        /// </summary>
        /// <returns></returns>
        public float GetRotation()
        {
            // Converts a rotation from 0–360 into -180 to 180. For example, 350 becomes -10.
            float returnValue = body.rotation;
            if (returnValue > 180)
            {
                returnValue -= 360;
            }
            return returnValue;
        }

        protected override void ComponentStart()
        {
            body = GetComponent<Rigidbody2D>();
            hinge = GetComponent<HingeJoint2D>();
        }

        /// <summary>
        /// Moves the flipper.
        /// </summary>
        /// <param name="strength"></param>
        /// <returns>True if the flipper stops moving.</returns>
        public bool Flip(float strength)
        {
            // Rotations are multiplied by the sign so that both directions can be compared as
            // positive values against maxAngle.
            float maxAngleSign = Mathf.Sign(MaxAngle);
            float rotation = body.rotation;
            float strengthRotation = strength * maxAngle;
            float signedRotation = rotation * maxAngleSign;
            if (strengthRotation > signedRotation)
            {
                // Velocity grows by acceleration each step while the flipper is short of its
                // target, and shrinks while it is past it.
                velocity += Acceleration;
            }
            else if (strengthRotation < signedRotation)
            {
                velocity -= Acceleration;
            }
            else
            {
                velocity = 0;
            }
            // This counts as a swing worth a sound only once the speed has reached 3 ×
            // acceleration toward maxAngle.
            bool moving = velocity * maxAngleSign >= acceleration * 3;

            float finalRotation = rotation + velocity;
            float finalRotationSigned = finalRotation * maxAngleSign;
            bool clamp = true;
            // The rotation is kept between 0 and MaxAngle; hitting either end sets the velocity to
            // 0.
            if (finalRotationSigned < 0)
            {
                finalRotation = 0;
            }
            else if (finalRotationSigned > maxAngle)
            {
                finalRotation = MaxAngle;
            }
            else
            {
                clamp = false;
            }
            body.MoveRotation(finalRotation);
            if (clamp)
            {
                velocity = 0;
            }
            // Returns true only in the step where a fast swing hits the clamp and stops.
            return velocity != 0 ? false : moving;
        }
    }
}

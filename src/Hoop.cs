using System.Linq;
using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// User-defined script that represents a hoop in the game.
    /// </summary>
    public class Hoop : GameMapComponent
    {
        [SerializeField]
        private int points = 5;

        bool scoreLock = false;
        int timer = 0;
        LockingState lockingState;
        /// <summary>
        /// The hoop's points.
        /// </summary>
        public int Points
        {
            get => points;
        }
        /// <summary>
        /// The hoop's score lock.
        /// </summary>
        public bool ScoreLock
        {
            get => scoreLock;
        }

        protected override void ComponentStart()
        {

        }
        private void FixedUpdate()
        {
            if (timer > 0)
            {
                timer--;
                if (timer <= 0)
                {
                    // When the delay ends, the lock state becomes whatever was last asked for.
                    // After an unlock or plain timer end, the hoop is unlocked.
                    scoreLock = lockingState == LockingState.locking;
                    lockingState = LockingState.none;
                }
            }

        }
        private void OnTriggerEnter2D(Collider2D collision)
        {
            Pinball pinball = collision.gameObject.GetComponent<Pinball>();
            if (pinball != null)
            {
                map.PinballEnterHoop(this, pinball);
            }
        }
        private void OnTriggerExit2D(Collider2D collision)
        {
            Pinball pinball = collision.gameObject.GetComponent<Pinball>();
            if (pinball != null)
            {
                map.PinballExitHoop(this, pinball);
            }
        }
        /// <summary>
        /// Locks the hoop from giving points to the player.
        /// </summary>
        /// <param name="timer">Timer to lock the hoop. Locks immediately if 0;</param>
        public void Lock(int timer = 0)
        {
            // A new call replaces any pending timer, so the last Lock or Unlock wins.
            this.timer = timer;
            if (timer > 0)
            {
                lockingState = LockingState.locking;
            }
            else
            {
                scoreLock = true;
            }
        }
        /// <summary>
        /// Unlocks the hoop to give points to the player.
        /// </summary>
        /// <param name="timer">Timer to unlock the hoop. Sets immediately if 0;</param>
        public void Unlock(int timer = 0)
        {
            this.timer = timer;
            if (timer > 0)
            {
                lockingState = LockingState.unlocking;
            }
            else
            {
                scoreLock = false;
            }
        }
        /// <summary>
        /// Represents the state the hoop is going to be.
        /// </summary>
        public enum LockingState
        {
            /// <summary>
            /// Unlocking state.
            /// </summary>
            unlocking = -1,
            /// <summary>
            /// Nothing will happen.
            /// </summary>
            none,
            /// <summary>
            /// Locking state.
            /// </summary>
            locking
        }
    }
}

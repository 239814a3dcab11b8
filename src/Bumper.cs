/*
 * Pushes bodies away from the bumper and adds points when a pinball hits it. Contacts are queued
 * in OnCollisionEnter2D and handled in the next FixedUpdate, which plays the sound once and gives
 * each queued body an impulse along the line from the bumper's centre to that body.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NasuPinball
{
    /// <summary>
    /// User-defined script that represents a bumper.
    /// </summary>
    public class Bumper : GameMapComponent
    {
        [SerializeField]
        private int points = 1;
        float force = 1;
        /// <summary>
        /// Emptied by each FixedUpdate that finds entries, so a body that hits twice before that
        /// step gets two impulses.
        /// </summary>
        List<Collision2D> collisionList = new List<Collision2D>();


        protected override void ComponentStart()
        {

        }
        private void OnCollisionEnter2D(Collision2D collision)
        {
            collisionList.Add(collision);

            if (collision.gameObject.GetComponent<Pinball>() != null)
            {
                map.Score += points;
            }
        }
        private void FixedUpdate()
        {
            if (collisionList.Count > 0)
            {
                audioSource.Play();

                foreach (Collision2D item in collisionList)
                {
                    Vector2 dir = (item.gameObject.transform.position - transform.position).normalized;
                    item.rigidbody.AddForceAtPosition(dir * force, transform.position, ForceMode2D.Impulse);
                }
                collisionList.Clear();
            }
        }
    }
}

/*
 * Kicks pinballs away when they hit the slingshot's EdgeCollider2D. Contacts are queued in
 * OnCollisionEnter2D and handled in the next FixedUpdate. That step plays the sound once for the
 * whole batch, gives each queued body an impulse, and then empties the queue.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.Collections;
using UnityEngine.Rendering;
using UnityEngine.Events;
using UnityEngine.Networking;
using UnityEngine.Tilemaps;
using System.Collections.Generic;

namespace NasuPinball {
    public class Slingshot : GameMapComponent {
        [SerializeField] private float slingAngle = 0;
        private EdgeCollider2D triggerCollider;
        private float force = .75f;
        List<Collision2D> collisionList = new List<Collision2D>();

        protected override void ComponentStart() {
            triggerCollider = GetComponent<EdgeCollider2D>();
        }
        private void OnCollisionEnter2D(Collision2D col) {
            // Collision2D.otherCollider is this object's own collider, so only contacts on the
            // edge collider are queued.
            if (col.otherCollider == triggerCollider) {
                collisionList.Add(col);
            }
        }
        private void FixedUpdate() {
            if (collisionList.Count > 0) {
                audioSource.Play();
                foreach (Collision2D col in collisionList) {
                    // An angle of 0 pushes along -x and an angle of 90 pushes along +y, each with
                    // a magnitude of 0.75.
                    col.rigidbody.AddForce(new Vector2(-Mathf.Cos(slingAngle*Mathf.Deg2Rad), Mathf.Sin(slingAngle*Mathf.Deg2Rad)) * force, ForceMode2D.Impulse);
                }
                collisionList.Clear();
            }
        }
    }
}

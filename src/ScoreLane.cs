/*
 * Marks a trigger lane worth a set number of points and reports each pinball that enters or leaves
 * it to the map, passing the lane itself so the map can read Points. Colliders without a Pinball
 * component are ignored.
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

namespace NasuPinball {
    public class ScoreLane : GameMapComponent {
        #region Serialize_Fields
        [SerializeField] private int points = 1;
        #endregion
        #region BehaviourFields
        public int Points {get {return points;}}
        #endregion
        /// <summary>
        /// The lane needs no setup of its own at start.
        /// </summary>
        protected override void ComponentStart() {
        }
        private void OnTriggerEnter2D(Collider2D collision) {
            Pinball pinball = collision.gameObject.GetComponent<Pinball>();
            if (pinball != null) {
                // The same pinball gives a matching exit call when it leaves, so the map can pair
                // the two reports for each lane.
                map.PinballEnterScoreLane(this, pinball);
            }
        }
        private void OnTriggerExit2D(Collider2D collision) {
            Pinball pinball = collision.gameObject.GetComponent<Pinball>();
            if (pinball != null) {
                map.PinballExitScoreLane(this, pinball);
            }
        }
    }
}

/*
 * Maps the digits 0 to 9 to sprites, taking the first serialized array when the global skin index
 * is 0 and the second otherwise; Digit objects read their sprites through its indexer.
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
    // Specific script for NASUPINBALL FONT
    public class DigitAtlas : MonoBehaviour {
        [SerializeField] private Sprite[] nesAtlas;
        [SerializeField] private Sprite[] snesAtlas;

        private static string sequence = "0123456789";
        /// <summary>
        /// An index of 13 wraps to 3, so callers can pass a value without reducing it first.
        /// </summary>
        public Sprite this[int index] { 
            get {return Game.SkinIndex == 0 ? nesAtlas[index%sequence.Length] : snesAtlas[index%sequence.Length]; } 
        }
        public static string GetSequence() { return sequence; }
        /// <summary>
        /// Converts the sprite's pixel width into world units, measured only from the sprite at
        /// index 0.
        /// </summary>
        public float GetSpriteWidth() {
            return this[0].rect.width/this[0].pixelsPerUnit;
        }
        public Sprite GetSpriteFromChar(char item) {
            return this[sequence.IndexOf(item)];
        }
    }
}

/*
 * Maps the letters A to Z to sprites, taking them from one of two serialized sprite arrays chosen
 * by the global skin index: skin 0 reads the first array and any other skin reads the second.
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
    public class CharAtlas : MonoBehaviour {
        [SerializeField] private Sprite[] nesAtlas;
        [SerializeField] private Sprite[] snesAtlas;

        private static string sequence = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// The index is wrapped by the sequence length, so index 27 reads entry 1.
        /// </summary>
        public Sprite this[int index] { 
            get {return Game.SkinIndex == 0 ? nesAtlas[index%sequence.Length] : snesAtlas[index%sequence.Length]; } 
        }
        public static string GetSequence() { return sequence; }
        public float GetSpriteWidth() {
            return this[0].rect.width/this[0].pixelsPerUnit;
        }
        /// <summary>
        /// A character outside the sequence, such as a lowercase letter, gets -1 from IndexOf, and
        /// -1 is still -1 after the indexer's modulo, which is outside the array.
        /// </summary>
        public Sprite GetSpriteFromChar(char item) {
            return this[sequence.IndexOf(item)];
        }
    }
}

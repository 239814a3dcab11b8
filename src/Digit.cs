/*
 * Shows one decimal digit on a SpriteRenderer, taking the sprite from a DigitAtlas parent that
 * must be assigned before drawing can succeed. Setting Value keeps only the last decimal digit and
 * redraws at once. If that lookup fails, Update retries it each frame until it succeeds.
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
    public class Digit : LocalSkinStorage {
        private DigitAtlas parent;
        private byte value;
        private bool updateLater = false;
        /// <summary>
        /// A value of 27 is stored as 7; SetSkin runs with its default argument, so the current
        /// global skin applies.
        /// </summary>
        public byte Value {get {return value;} set {this.value = (byte)(value%10); SetSkin();}} 
        public DigitAtlas Parent {get {return parent;} set {parent = value;}}
        private void Update() {
            if (updateLater) UpdateSprite();
        }
        public void SetParent(DigitAtlas digitAtlas) {
            parent = digitAtlas;
        }
        /// <summary>
        /// Redraws only when a SpriteRenderer is attached; the sprite comes from the parent atlas,
        /// which reads the global skin itself.
        /// </summary>
        public override void SetSkin(int index = -1) {
            if (index < 0) index = Game.SkinIndex;
            if (index >= 2) index = 1;
            if (GetComponent<SpriteRenderer>() != null) {
                UpdateSprite();
            }
        }
        private void UpdateSprite() {
            try {
                GetComponent<SpriteRenderer>().sprite = parent[value];
                updateLater = false;
            } catch {
                updateLater = true;
            }
        }
    }
}

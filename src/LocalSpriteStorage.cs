/*
 * Applies a sprite chosen by skin index from a serialized list to the SpriteRenderer on the same
 * object, working the same way as the material-based storage.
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
    public class LocalSpriteStorage : LocalSkinStorage {
        #region Serialize_Fields
        [SerializeField] private List<Sprite> spriteStorage;
        #endregion
        #region Self_Index
        public Sprite this[int index] {
            get {return spriteStorage[index];}
        }
        #endregion

        #region InheritedMethods
        public override void SetSkin(int index) {
            SpriteRenderer renderer = GetComponent<SpriteRenderer>();
            // An index at or past the end of the list falls back to sprite 0, so a list holding a
            // single sprite serves every skin.
            if (index >= spriteStorage.Count) index = 0;
            if (renderer != null) {
                SetRendererSprite(renderer, index);
            }
        }
        /// <summary>
        /// Virtual so subclasses can change how the chosen sprite is applied; SetSkin skips this
        /// call when no SpriteRenderer is attached.
        /// </summary>
        protected virtual void SetRendererSprite(SpriteRenderer renderer, int index) {
            renderer.sprite = this[index];
        }
        #endregion
    }
}

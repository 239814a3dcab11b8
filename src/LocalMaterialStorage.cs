/*
 * Applies a material chosen by skin index from a serialized list to the Renderer on the same
 * object, implementing the skin-switching base. Subclasses can change how the material is applied
 * by overriding SetRendererMaterial.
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
    public class LocalMaterialStorage : LocalSkinStorage {
        #region Serialize_Fields
        [SerializeField] private List<Material> materialStorage;
        #endregion
        #region Self_Index
        public Material this[int index] {
            get {return materialStorage[index];}
        }
        #endregion

        #region InheritedMethods
        public override void SetSkin(int index) {
            Renderer renderer = GetComponent<Renderer>();
            // An index at or past the end of the list falls back to the first material; a negative
            // index is passed through unchanged.
            if (index >= materialStorage.Count) index = 0;
            if (renderer != null) {
                SetRendererMaterial(renderer, index);
            }
        }
        /// <summary>
        /// SetSkin calls this only when a Renderer is attached, so overrides can rely on a non-null
        /// renderer.
        /// </summary>
        protected virtual void SetRendererMaterial(Renderer renderer, int index) {
            renderer.material = this[index];
        }
        #endregion
    }
}

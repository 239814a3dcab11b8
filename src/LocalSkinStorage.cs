/*
 * Declares the abstract SetSkin(int) that skinnable components implement to apply the skin at a
 * given index to themselves.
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
    public abstract class LocalSkinStorage : MonoBehaviour {
        public abstract void SetSkin(int index);
    }
}

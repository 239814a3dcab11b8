/*
 * Declares an abstract MonoBehaviour base class with no members of its own.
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
    public abstract class GUIAtlas : MonoBehaviour {

    }
}

/*
 * Specializes Flipper by reporting Inverted as false; all other behaviour comes from the Flipper
 * base.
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
    public class RightFlipper : Flipper {
        protected override bool Inverted {get {return false;}}
    }
}

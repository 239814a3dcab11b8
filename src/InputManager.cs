/*
 * Stores the key bindings for the flippers, plunger, menu navigation, pause, submit and cancel as
 * static KeyCode properties with public getters and setters. Nothing here assigns them, so each
 * one is KeyCode.None until other code sets it. Readers always get whatever value was stored last.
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
    public static class InputManager {
        #region InputFields
        /// <summary>
        /// The fields are plain storage: the setters do no checking, so one key can be bound to
        /// several actions, and the combined flippers binding is kept separately from the left and
        /// right bindings.
        /// </summary>
        static private KeyCode inputLeftFlipper, inputRightFlipper, inputFlippers, inputPlunger;
        static private KeyCode inputMenuUp, inputMenuDown, inputMenuLeft, inputMenuRight, inputPause;
        static private KeyCode inputSubmit, inputCancel;
        static public KeyCode InputLeftFlipper {get {return inputLeftFlipper;} set {inputLeftFlipper = value;}}
        static public KeyCode InputRightFlipper {get {return inputRightFlipper;} set {inputRightFlipper = value;}}
        static public KeyCode InputFlippers {get {return inputFlippers;} set {inputFlippers = value;}}
        static public KeyCode InputPlunger {get {return inputPlunger;} set {inputPlunger = value;}}
        static public KeyCode InputMenuUp {get {return inputMenuUp;} set {inputMenuUp = value;}}
        static public KeyCode InputMenuDown {get {return inputMenuDown;} set {inputMenuDown = value;}}
        static public KeyCode InputMenuLeft {get {return inputMenuLeft;} set {inputMenuLeft = value;}}
        static public KeyCode InputMenuRight {get {return inputMenuRight;} set {inputMenuRight = value;}}
        static public KeyCode InputPause {get {return inputPause;} set {inputPause = value;}}
        static public KeyCode InputSubmit {get {return inputSubmit;} set {inputSubmit = value;}}
        static public KeyCode InputCancel {get {return inputCancel;} set {inputCancel = value;}}
        #endregion
    }
}

/*
 * Converts an Axis value into the matching unit vector along that axis, and setting invert gives
 * the opposite direction.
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
    public static class EnumConversions {
        public static Vector3 GetVectorFromAxis(Axis axis, bool invert = false) {
            if (axis == Axis.x) {
                return invert ? Vector3.left : Vector3.right;

            } else if (axis == Axis.y) {
                return invert ? Vector3.down : Vector3.up;
                
            }
            // Any value that is neither x nor y falls through to here, giving forward, or back
            // when inverted.
            return invert ? Vector3.back : Vector3.forward;
        }
    }
}

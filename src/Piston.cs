/*
 * Drives a plunger made of a spring object that scales along one axis and an end body that moves
 * with it. ComponentStart records the spring's starting scale, the end's world position as the
 * full-length point, and the spring's position as the fully compressed point. Compress shrinks the
 * relative scale by a fixed step per call, down to maxCompression. Decompress then returns it to 1
 * over decompressFrametime calls, interpolating from the compression held at release. The
 * frameDecompression counter links the two calls and decides which one is allowed.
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
    public class Piston : GameMapComponent {
        #region Serialize_Fields
        [SerializeField] private GameObject spring;
        [SerializeField] private GameObject end;

        /// <summary>
        /// Lowest relative scale the spring can reach; at .1 it shrinks to a tenth of its starting
        /// length.
        /// </summary>
        [SerializeField] private float maxCompression = .1f;
        /// <summary>
        /// Step per Compress call as a fraction of the travel: with maxCompression .1, each call
        /// subtracts 0.9 / 60 = 0.015, so 60 calls take the spring from fully extended to fully
        /// compressed.
        /// </summary>
        [SerializeField] private float compressAccel = 1f/60;
        [SerializeField] private ushort decompressFrametime = 5;
        [SerializeField] private Axis scaleAxis = Axis.y;
        #endregion
        #region Private_Fields
        private bool calculating = true;
        private Vector2 globalMinEndPos;
        private Vector2 globalMaxEndPos;

        private float initialScale = 1, relativeScale = 1;
        private float lastCompression = 1;
        /// <summary>
        /// Counts Decompress calls since the release; Compress resets it to 0, and it reaching
        /// decompressFrametime marks the return as finished.
        /// </summary>
        private ushort frameDecompression = 5;
        #endregion
        #region BehaviourFields
        public float MaxCompression { get {return maxCompression;} }
        public float CompressAccel { get {return compressAccel;} }
        public ushort DecompressFrametime { get {return decompressFrametime;} }
        public GameObject Spring { get {return spring;} }
        public GameObject End { get {return end;} }
        public Axis ScaleAxis { get {return scaleAxis;}}

        /// <summary>
        /// The Axis value's integer value serves as the Vector3 component index for scaling and
        /// position reads.
        /// </summary>
        public int ScaleAxisIdx { get {return (int)scaleAxis;}}
        #endregion
        #region ReadOnlyFields
        public bool IsCalculating {get {return calculating;}}
        public float LastCompression {get {return lastCompression;}}
        public int FrameDecompression {get {return frameDecompression;}}
        public float RelativeScale {get {return relativeScale;}}
        #endregion
        private Vector3 SetVectorAxisValue(Vector3 vector, float value) {
            vector[ScaleAxisIdx] = value;
            return vector;
        }
        #region MiscPublicMethods
        public float GetActualScale() {
            return spring.transform.localScale[ScaleAxisIdx];
        }
        public float GetRelativeEndPos() {
            return end.transform.localPosition[ScaleAxisIdx];
        }
        #endregion
        #region ManagedMethods
        protected override void ComponentStart () {
            initialScale = spring.transform.localScale[ScaleAxisIdx];

            // These world positions are the interpolation endpoints: relative scale 1 places the
            // end at its starting position, and lower scales move it toward the spring's position.
            globalMaxEndPos = end.transform.position;
            globalMinEndPos = spring.transform.position;
            calculating = false;
        }
        public float SetCompression(float value) {
            // Clamps the value to the range maxCompression to 1. Scale and position are changed
            // only when the value differs, and the end moves through Rigidbody2D.MovePosition so
            // the physics engine sees the motion.
            float newRelativeScale = Mathf.Clamp(value, maxCompression, 1);
            if (relativeScale != newRelativeScale) {
                relativeScale = newRelativeScale;
                spring.transform.localScale = SetVectorAxisValue(spring.transform.localScale, initialScale * relativeScale);
                end.GetComponent<Rigidbody2D>().MovePosition(Vector2.Lerp(globalMinEndPos, globalMaxEndPos, relativeScale));
            }
            return relativeScale;
        }
        public float Compress() {

            //Make sure that last decompression is completed before interpolating again
            if (frameDecompression >= decompressFrametime) {
                // Resetting the counter marks a new press, so the next Decompress records the
                // release point and plays the sound.
                frameDecompression = 0;
            }

            return SetCompression(relativeScale - compressAccel * (1-maxCompression));
        }
        public float Decompress() {
            // The first call after a press stores the current scale as the start of the return;
            // with decompressFrametime 5 and a release at 0.4, the calls give 0.52, 0.64, 0.76,
            // 0.88 and 1.
            if (frameDecompression == 0) {
                lastCompression = relativeScale;
                audioSource.Play();
            }
            frameDecompression++;
            return SetCompression(Mathf.Lerp(lastCompression, 1, (float)frameDecompression/decompressFrametime));
        }
        /// <summary>
        /// True when no return has started or the last one has finished, so a new press cannot cut
        /// into a return that is still running.
        /// </summary>
        public bool CanCompress() {
            return frameDecompression == 0 || frameDecompression >= decompressFrametime;
        }
        /// <summary>
        /// Becomes false once the return has run its full count of calls.
        /// </summary>
        public bool CanDecompress() {
            return frameDecompression < decompressFrametime;
        }
        #endregion
    }
}

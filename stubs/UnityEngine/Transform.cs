// A stand-in for the Unity engine: positions and the parent-child tree.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Place of a game object and its link to its parent and children. A child's world position
    /// is its parent's plus its local position; rotation and scale move no child.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>
        /// Moves the transform under another parent, keeping its world position.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo = Space.Self)
        {
            localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
        }
    }

    public enum Space
    {
        World,
        Self
    }
}

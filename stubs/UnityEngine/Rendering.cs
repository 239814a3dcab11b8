// A stand-in for the Unity engine: sprites, materials, renderers and the camera. Nothing is drawn.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A picture: a size in pixels, pixels per unit, and bounds centred on its pivot.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name, float width, float height, float pixelsPerUnit)
        {
            this.name = name;
            rect = new Rect(width, height);
            this.pixelsPerUnit = pixelsPerUnit;
            bounds = new Bounds(Vector3.zero, new Vector3(width / pixelsPerUnit, height / pixelsPerUnit));
        }

        public Rect rect { get; }
        public float pixelsPerUnit { get; }
        public Bounds bounds { get; }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public bool flipX { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Camera : Component
    {
        public float orthographicSize { get; set; } = 5;

        /// <summary>
        /// The first camera on an active object.
        /// </summary>
        public static Camera main
        {
            get => FindObjectsOfType<Camera>().FirstOrDefault();
        }
    }
}

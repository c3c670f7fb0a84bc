/*
 * Stand-ins for Unity's Camera and Screen. The screen has a fixed size; every camera projects
 * orthographically, looking along its forward axis, and fills the screen.
 */
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        /// <summary>Half the height of the view, in world units.</summary>
        public float orthographicSize { get; set; } = 5f;

        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

        private float UnitsPerPixel
        {
            get { return 2f * orthographicSize / pixelHeight; }
        }

        /// <summary>The world point at a screen point (pixels); z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var local = new Vector3((position.x - pixelWidth / 2f) * UnitsPerPixel, (position.y - pixelHeight / 2f) * UnitsPerPixel, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>The ray from the camera's plane at a screen point, along the camera's forward axis.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
        }
    }
}

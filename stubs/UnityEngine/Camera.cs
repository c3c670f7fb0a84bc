/*
 * Stand-ins for Unity's Camera and Screen. The screen has a fixed size; a camera looks along its forward
 * axis and fills the screen, orthographically unless a view sets orthographic=false: then in perspective,
 * its field of view the vertical angle.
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

        public bool orthographic { get; set; } = true;

        /// <summary>The vertical angle of a perspective view, in degrees.</summary>
        public float fieldOfView { get; set; } = 60f;

        public int pixelWidth
        {
            get { return Screen.width; }
        }

        public int pixelHeight
        {
            get { return Screen.height; }
        }

        /// <summary>World units a pixel spans at a distance in front of the camera.</summary>
        private float UnitsPerPixel(float distance)
        {
            if (orthographic) return 2f * orthographicSize / pixelHeight;
            return 2f * distance * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f) / pixelHeight;
        }

        /// <summary>The world point at a screen point (pixels); z is the distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float units = UnitsPerPixel(position.z);
            var local = new Vector3((position.x - pixelWidth / 2f) * units, (position.y - pixelHeight / 2f) * units, position.z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>
        /// The ray through a screen point: orthographic, from the camera's plane along its forward axis; in
        /// perspective, from the camera's position.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }
}

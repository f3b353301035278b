// Stand-in for the Unity engine (not Unity): time, input, camera, assets, sound, sprites and quitting.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        /// <summary>The mouse in screen pixels, set by the host.</summary>
        public static Vector3 mousePosition { get; internal set; }
        internal static HashSet<string> pressed = new HashSet<string>();

        public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
    }

    public class Camera : Behaviour
    {
        public const int pixelWidth = 800, pixelHeight = 600;
        public float orthographicSize = 5;

        /// <summary>The enabled camera on the scene's object named "Main Camera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in World.objects)
                    if (go.name == "Main Camera" && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
                return null;
            }
        }

        /// <summary>The screen's centre is the camera's position; a pixel is 2 * orthographicSize / pixelHeight units.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - pixelWidth / 2) * unit, c.y + (position.y - pixelHeight / 2) * unit, c.z + position.z);
        }
    }

    public static class Resources
    {
        /// <summary>The assets by path, out of the scene; the host fills it.</summary>
        internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }

    public struct AnimatorStateInfo
    {
        public float length;
    }

    public class Animator : Behaviour
    {
        /// <summary>A blank animation lasts one second.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { length = 1 }; }
    }

    public class Sprite : Object { }

    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string property, Color color) { colors[property] = color; }

        public Color GetColor(string property)
        {
            Color color;
            return colors.TryGetValue(property, out color) ? color : Color.white;
        }
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        [System.NonSerialized] Material ownMaterial;

        public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } }
    }

    public static class Application
    {
        internal static bool quit;

        public static void Quit() { quit = true; }
    }
}

// Stand-in for the Unity engine's runtime services and components: only what the game's scripts
// call. What a player would see or hear is printed, one line each.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        public static float deltaTime { get; internal set; }
        internal static double now;
        public static float time => (float)now;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Input
    {
        static bool held, down, up;
        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Only button 0 is tracked here, and any other button number gives false, whereas Unity
        /// also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        internal static void Set(Vector3 position, bool pressed)
        {
            mousePosition = position;
            down |= pressed && !held;
            up |= !pressed && held;
            held = pressed;
        }

        internal static void EndFrame() => down = up = false;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, where Unity reports the real window size, so
        /// ScreenToWorldPoint always maps 720 pixels to 10 world units.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    // An orthographic camera at the origin, ten world units high.
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p) =>
            new Vector3((p.x - Screen.width / 2f) * 10 / Screen.height, (p.y - Screen.height / 2f) * 10 / Screen.height, p.z);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine("url opened: " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    public static class Physics2D
    {
        /// <summary>
        /// Read-only and fixed in this stub, whereas Unity's Physics2D.gravity can also be set.
        /// </summary>
        public static Vector2 gravity => new Vector2(0, -9.81f);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite { get; set; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound: " + gameObject.name);
    }

    public class LineRenderer : Component
    {
        public Vector3[] positions { get; private set; } = new Vector3[0];
        /// <summary>
        /// Both widths are ignored here, unlike Unity, which applies them to the start and end of
        /// the line.
        /// </summary>
        public void SetWidth(float start, float end) { }
        public void SetVertexCount(int count) => positions = new Vector3[count];
        public void SetPositions(Vector3[] points) => positions = (Vector3[])points.Clone();
    }

    // Holds the values the scripts set; nothing moves it.
    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public float gravityScale { get; set; } = 1;
        public Vector2 velocity { get; set; }
        public void AddForceAtPosition(Vector2 force, Vector2 position) { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider2D : Collider2D { }
    public class EdgeCollider2D : Collider2D { }
    public class HingeJoint2D : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.sceneName };
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

// The ad service: reports an ad ready and prints when one is shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool IsReady() => true;
        public static void Show() => Console.WriteLine("ad: interstitial shown");
    }
}

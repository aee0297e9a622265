// Stand-in for the Unity engine: input, physics, saved settings, the application, time, sound,
// text and sorting, with the plain values they need. Nothing is drawn or heard: a renderer and the
// sound device are not rebuilt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public enum KeyCode { Escape, P }

    /// <summary>What the host feeds for the current frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouseDown, mouseUp;
        static KeyCode? keyDown, keyUp;

        internal static void Set(bool down, bool up, KeyCode? pressed, KeyCode? released)
        {
            mouseDown = down;
            mouseUp = up;
            keyDown = pressed;
            keyUp = released;
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetKeyUp(KeyCode key) => keyUp == key;
    }

    /// <summary>A screen point maps to the same world point.</summary>
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = position };
    }

    /// <summary>A box centred on its object's world position; a ray along z hits it where x and y
    /// fall within its size.</summary>
    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Holds(Vector3 point)
        {
            var centre = transform.position;
            return Math.Abs(point.x - centre.x) <= size.x / 2 && Math.Abs(point.y - centre.y) <= size.y / 2;
        }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active object whose collider holds the ray's point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var hit = Host.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>())
                .Where(c => c != null && c.Holds(ray.origin)).OrderBy(c => c.transform.position.z).FirstOrDefault();
            hitInfo = new RaycastHit { transform = hit?.transform };
            return hit != null;
        }
    }

    /// <summary>Kept as key=value lines in a plain file in the working directory.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => !File.Exists(path) ? new Dictionary<string, int>()
            : File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key, int defaultValue = 0) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static bool HasKey(string key) => Read().ContainsKey(key);

        public static void SetInt(string key, int value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Application
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(int index) => Host.pendingLevel = index;

        /// <summary>The program stops after this frame.</summary>
        public static void Quit() => Host.Quitting = true;

        /// <summary>Writes an empty placeholder of that name: no picture is rendered.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            File.WriteAllBytes(filename, new byte[0]);
            Debug.Log("Screenshot " + filename);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class ParticleSystem : Component { }
}

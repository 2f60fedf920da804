// Stand-in of the Unity engine for running this game's scripts: time, input, logging, saved settings, scenes, camera, sound and art.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        LeftControl
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttonsDown = new HashSet<string>();
        internal static bool mouseDown, mouseUp;

        public static Vector3 mousePosition { get; internal set; }

        /// <summary>
        /// Only button 0 is ever reported, so other mouse buttons always give false here, unlike
        /// Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0;
        }

        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        // Nothing is drawn.
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static T Get<T>(string key, T fallback)
        {
            object v;
            return values.TryGetValue(key, out v) && v is T ? (T)v : fallback;
        }

        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static int GetInt(string key) { return Get(key, 0); }
        public static string GetString(string key) { return Get(key, ""); }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object o;
            return prefabs.TryGetValue(path, out o) ? o : null;
        }
    }

    public static class Application
    {
        // The scene is built at the end of the frame.
        public static void LoadLevel(string name) { Host.nextScene = name; }
    }

    // An orthographic camera over a screen of 800 x 600 pixels showing 10 world units from top to bottom.
    public class Camera : Behaviour
    {
        const float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = orthographicSize * 2 / 600;
            Vector3 c = transform.position;
            return new Vector3(c.x + (position.x - 400) * unitsPerPixel, c.y + (position.y - 300) * unitsPerPixel, c.z + position.z);
        }
    }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public bool isPlaying { get; private set; }

        public float volume
        {
            get { return level; }
            set { level = Mathf.Clamp01(value); }
        }

        /// <summary>
        /// No sound plays, and isPlaying stays true until Stop, where in Unity it turns false when
        /// the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }

        public bool GetBool(string name)
        {
            object v;
            return parameters.TryGetValue(name, out v) && (bool)v;
        }
    }

    public class ParticleEmitter : Component
    {
        public bool emit;
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    // A picture cut from a texture; nothing is drawn.
    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture.name };
        }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int bits) { return new LayerMask { value = bits }; }
    }
}

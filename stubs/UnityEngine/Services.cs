// Stand-in for the Unity engine: screen, pointer, camera, saved settings, resources, sound, renderers,
// animation events and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; private set; } = 540;

        public static int height { get; private set; } = 960;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    // The pointer: the start presses, moves and releases it in screen pixels.
    public static class Input
    {
        static bool held, down, up;

        public static Vector3 mousePosition { get; private set; }

        public static bool multiTouchEnabled { get; set; }

        public static bool GetMouseButton(int button) { return button == 0 && held; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

        // A press that is not on a button clears the UI selection.
        public static void Press(float x, float y)
        {
            mousePosition = new Vector3(x, y);
            down = !held;
            held = true;
            if (EventSystems.EventSystem.current != null)
            {
                EventSystems.EventSystem.current.SetSelectedGameObject(null);
            }
        }

        public static void Move(float x, float y) { mousePosition = new Vector3(x, y); }

        public static void Release()
        {
            up = held;
            held = false;
        }

        internal static void EndFrame() { down = up = false; }
    }

    // An orthographic camera; main is the active one tagged MainCamera.
    public sealed class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.objects)
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
    }

    // Kept in a text file, written on every change, so settings and scores survive a restart. The
    // environment variable PLAYERPREFS_FILE points it elsewhere.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "shooter", "playerprefs.txt");
            }
        }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] p = line.Split(' ');
                            values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }

        public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value); }

        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(FilePath)));
            var lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in values)
            {
                lines.Add((kv.Value is int ? "i " : "f ") + kv.Key + " " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(FilePath, lines);
        }
    }

    // Assets are Resources/<name>.json beside the program, read into a new object's public fields.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? JsonSerializer.Deserialize<T>(File.ReadAllText(file), new JsonSerializerOptions { IncludeFields = true }) : null;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        // Nothing is opened here: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public sealed class AudioSource : Behaviour
    {
        // There is no sound here.
        public void Play()
        {
        }
    }

    public sealed class LineRenderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        Vector3[] positions = new Vector3[2];

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public Vector3 GetPosition(int index) { return positions[index]; }
    }

    // Its particles live for duration seconds of game time after it is enabled.
    public sealed class ParticleSystem : Component
    {
        public float duration = 1;
        float startTime;

        internal override void OnActivate() { startTime = Time.time; }

        public bool IsAlive(bool withChildren) { return Time.time - startTime < duration; }
    }

    public sealed class Sprite : Object
    {
    }

    // Keeps its parameters; the scene gives it the clips' events, which send a message to the object's
    // scripts a set time after a bool turns true, or after the object is enabled (onBool null).
    public sealed class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<(string onBool, float delay, string message)> events = new List<(string, float, string)>();

        public void AddEvent(string onBool, float delay, string message) { events.Add((onBool, delay, message)); }

        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out bool was);
            bools[name] = value;
            if (live && value && !was)
            {
                Play(name);
            }
            else if (!value && was)
            {
                Engine.CancelTimers(this);
            }
        }

        public void SetTrigger(string name)
        {
        }

        internal override void Fresh()
        {
            base.Fresh();
            bools = new Dictionary<string, bool>();
        }

        internal override void Enabled() { Play(null); }

        // As in Unity, a disabled animator forgets its parameters.
        internal override void Disabled()
        {
            bools.Clear();
            Engine.CancelTimers(this);
        }

        void Play(string onBool)
        {
            foreach (var e in events)
            {
                if (e.onBool == onBool)
                {
                    Engine.After(this, e.delay, () => Engine.SendAll(gameObject, e.message));
                }
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public float progress;
        public bool isDone;
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    // Scenes are builders that the start registers by build index.
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

        public static void AddScene(int index, Action build) { scenes[index] = build; }

        public static void LoadScene(int index) { Engine.Load(scenes[index]); }

        // Progress stops at 0.9 until allowSceneActivation is set; the scene then opens on the next frame.
        public static AsyncOperation LoadSceneAsync(int index)
        {
            Engine.loading = new AsyncOperation { scene = index };
            return Engine.loading;
        }
    }
}

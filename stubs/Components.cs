// Stand-in for the rest of the UnityEngine API the scripts call: Animator, Camera, Canvas, meshes,
// Input (keys, axes, touches, the touch keyboard, keyboard events), PlayerPrefs kept in a file, and
// SceneManager. Plain .NET code; the host (Host.cs) presses the keys and sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<int, string> states = new Dictionary<int, string>();

        public void SetLayerWeight(int layerIndex, float weight) => weights[layerIndex] = weight;
        public float GetLayerWeight(int layerIndex) => weights.TryGetValue(layerIndex, out var w) ? w : layerIndex == 0 ? 1 : 0;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
        /// <summary>Makes the state current on the layer; here only the host plays states.</summary>
        public void Play(string stateName, int layer) => states[layer] = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(states.TryGetValue(layerIndex, out var s) ? s : "");
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => name == state;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float[] layerCullDistances = new float[32];

        /// <summary>The ray from the camera's position through a screen point, by its field of view.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float t = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
            var local = new Vector3((2 * pos.x / Screen.width - 1) * t * aspect, (2 * pos.y / Screen.height - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Canvas : Behaviour { }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class MeshRenderer : Component { }

    public enum KeyCode { None, Backspace, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static readonly HashSet<string> down = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static string typed = "";

        public static bool anyKeyDown => down.Count > 0;
        public static string inputString => typed;
        public static bool GetKeyDown(string name) => down.Contains(name);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString().ToLowerInvariant());
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount => touches.Length;
    }

    public enum TouchScreenKeyboardType { NumberPad, NamePhonePad }

    public class TouchScreenKeyboard
    {
        public enum Status { Visible, Done }

        string typed = "";
        public int characterLimit { get; set; }
        public Status status { get; internal set; }

        /// <summary>What is typed; the keyboard takes no more than its character limit.</summary>
        public string text
        {
            get => typed;
            set => typed = characterLimit > 0 && value.Length > characterLimit ? value.Substring(0, characterLimit) : value;
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection,
            bool multiline, bool secure, bool alert, string textPlaceholder, int characterLimit)
        {
            var keyboard = new TouchScreenKeyboard { characterLimit = characterLimit, text = text ?? "" };
            Host.Keyboard = keyboard;
            return keyboard;
        }
    }

    [Flags]
    public enum EventModifiers { None = 0, Shift = 1 }

    public class Event
    {
        public KeyCode keyCode;
        public char character;
        public EventModifiers modifiers;

        /// <summary>A key-down event for a key name such as "a" or "backspace", or a key's character such as "\b".</summary>
        public static Event KeyboardEvent(string key)
        {
            var e = new Event();
            if (key.Length > 0 && char.IsLetter(key[0])) Enum.TryParse(key, true, out e.keyCode);
            else if (key == "\b") e.keyCode = KeyCode.Backspace;
            return e;
        }
    }

    /// <summary>Strings and floats by key, written to a file in persistentDataPath by Save.</summary>
    public static class PlayerPrefs
    {
        class Stored
        {
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
        }

        static Stored stored;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Stored All => stored ??= File.Exists(FilePath) ? JsonSerializer.Deserialize<Stored>(File.ReadAllText(FilePath)) : new Stored();

        public static string GetString(string key, string defaultValue = "") => All.Strings.TryGetValue(key, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => All.Floats.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetString(string key, string value) { All.Floats.Remove(key); All.Strings[key] = value ?? ""; }
        public static void SetFloat(string key, float value) { All.Strings.Remove(key); All.Floats[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(All));
        }

        internal static void Forget() => stored = null;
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
        /// <summary>As in Unity, the scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.sceneName };
    }
}

// Stand-in for the Unity engine's services (UnityEngine): Time, Input, PlayerPrefs (in memory for
// the process), Debug, Screen, Application, Handheld, and scene loading (SceneManagement).
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Time, Input, PlayerPrefs and the scene request are plain static state that the host sets and
    /// reads. Input's per-frame key and tap sets are rolled by BeginFrame and EndFrame.
    /// </summary>
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }

        public static float smoothDeltaTime
        {
            // Returns the raw frame time, where Unity smooths it over recent frames.
            get { return deltaTime; }
        }
    }

    public enum KeyCode
    {
        None, Escape, Space, Return, LeftArrow, RightArrow, UpArrow, DownArrow,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    /// <summary>
    /// Input as the host hands it on: a key or a tap goes down for one frame, axes and tilt hold.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool pendingTap;
        static bool tapDown;
        public static Vector3 acceleration;
        public static Vector3 mousePosition;

        public static void PressKey(KeyCode key)
        {
            pendingKeys.Add(key);
        }

        public static void Tap()
        {
            pendingTap = true;
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void BeginFrame()
        {
            keysDown.UnionWith(pendingKeys);
            pendingKeys.Clear();
            tapDown = pendingTap;
            pendingTap = false;
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            tapDown = false;
        }

        internal static void Clear()
        {
            pendingKeys.Clear();
            keysDown.Clear();
            axes.Clear();
            pendingTap = tapDown = false;
            acceleration = Vector3.zero;
            mousePosition = Vector3.zero;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKey(KeyCode key)
        {
            // True only on the frame the key went down, unlike Unity, where GetKey stays true for
            // as long as the key is held.
            return keysDown.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && tapDown;
        }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IReadOnlyDictionary<string, object> All
        {
            get { return values; }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Print(message == null ? "Null" : message.ToString());
        }

        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f)
        {
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f)
        {
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static int sleepTimeout;
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Host.Print("Open " + url);
        }

        public static void Quit()
        {
            Host.Print("Quit");
            Host.QuitRequested = true;
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            return SceneManager.LoadSceneAsync(name);
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Host.Print("Vibrate");
        }
    }

    public class AsyncOperation : YieldInstruction
    {
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// A load happens at the end of the frame: the current scene's objects go, the named scene
    /// becomes active and sceneLoaded is raised, where the host builds that scene's objects.
    /// </summary>
    public static class SceneManager
    {
        internal static string active = "";
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            // The returned operation carries no progress or completion state, which Unity's
            // reports while the scene loads.
            return new AsyncOperation();
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        internal static void RaiseLoaded(string sceneName)
        {
            sceneLoaded?.Invoke(new Scene { name = sceneName }, LoadSceneMode.Single);
        }
    }
}

// Stand-in for the game engine's services and built-in components (UnityEngine): time, keys,
// application, screen, saved values, sound, animation, colliders, particles and cameras.
// Plain versions written from the game's calls; nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape, UpArrow }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>
        /// Always reports LinuxPlayer, unlike Unity, which gives the platform the game actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        // Loads take effect at the end of the frame.
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static void LoadLevel(string name) { LoadLevel(Engine.SceneIndex(name)); }
        /// <summary>
        /// These load the same way as LoadLevel and return nothing, unlike Unity, which returns an
        /// AsyncOperation and loads in the background.
        /// </summary>
        public static void LoadLevelAsync(int index) { LoadLevel(index); }
        public static void LoadLevelAsync(string name) { LoadLevel(name); }
        public static void Quit() { Engine.quit = true; }
        /// <summary>
        /// Only prints the address, unlike Unity, which opens it in the system browser or store.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable sizes, unlike Unity, where width and height are read-only and
        /// report the real screen.
        /// </summary>
        public static int width = 800, height = 480, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    // Saved values, kept in memory for the run.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue = 0) { object v; return values.TryGetValue(key, out v) ? (float)v : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("log: " + message); }
    }

    public static class LayerMask
    {
        private static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };
        public static int NameToLayer(string name) { return Array.IndexOf(layers, name); }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float length = 1, time;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; time = 0; }
        public void Stop() { isPlaying = false; }
        internal override void Tick() { if (isPlaying && (time += Time.deltaTime) >= length) isPlaying = false; }
    }

    public class AnimationState
    {
        public float time;
        internal float length;
        internal string endMessage;
    }

    // Clips are added by the scene with a length and the message sent when they end.
    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
        private AnimationState playing;
        public string clip { get; private set; }

        public void AddClip(string name, float length, string endMessage = null)
        {
            clips[name] = new AnimationState { length = length, endMessage = endMessage };
        }

        public AnimationState this[string name] { get { return clips[name]; } }

        public bool Play(string name)
        {
            if (!clips.TryGetValue(name, out playing)) return false;
            clip = name;
            playing.time = 0;
            return true;
        }

        public void Stop() { playing = null; clip = null; }

        internal override void Tick()
        {
            if (playing == null || (playing.time += Time.deltaTime) < playing.length) return;
            string message = playing.endMessage;
            Stop();
            if (message != null) gameObject.SendMessage(message);
        }
    }

    public class Renderer : Component { public bool enabled = true; }
    public class Collider : Component { public bool enabled = true; }

    public struct ContactPoint
    {
        public Vector3 point, normal;
    }

    public class Collision
    {
        public ContactPoint[] contacts;
    }

    public class ParticleSystem : Component
    {
        public int emitted;
        public void Emit(int count) { emitted += count; }
    }

    // A plain mapping: the camera's own axes, 50 pixels a unit, centred on the screen; z is depth.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { foreach (Camera c in FindObjectsOfType<Camera>()) if (c.tag == "MainCamera") return c; return null; }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3(Screen.width / 2f + local.x * 50, Screen.height / 2f + local.y * 50, local.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 local = new Vector3((s.x - Screen.width / 2f) / 50, (s.y - Screen.height / 2f) / 50, s.z);
            return transform.position + transform.rotation * local;
        }
    }
}

// Stand-in for the rest of UnityEngine that the scripts call: vectors and colours, time, screen,
// input, application, random, the Animator, renderers and materials, sound and the inspector
// attributes. There is no renderer, speaker or device: sounds, links and logs are printed, a
// screenshot is a blank placeholder image, and the host sets the orientation and presses the keys.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Host.FrameTime * timeScale;
        public static float timeSinceLevelLoad => (float)(Host.time - Host.levelLoadTime);
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public enum KeyCode { None, Backspace, Return, Escape, Space, P }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);
    }

    public static class Application
    {
        public static string persistentDataPath { get; set; } = ".";
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame, as in Unity.</summary>
        public static void LoadLevel(int index) => Host.RequestLevel(index);
        public static void LoadLevel(string name) => Host.RequestLevel(Host.LevelIndex(name));
        public static void Quit() => Host.QuitRequested = true;
        public static void OpenURL(string url) => Host.Print("Open URL: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());
    }

    public static class SystemInfo
    {
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    public static class ScreenCapture
    {
        // A 1x1 white PNG: there is no renderer to capture.
        static readonly byte[] blank = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

        public static void CaptureScreenshot(string filename, int superSize)
        {
            var path = Path.Combine(Application.persistentDataPath, filename);
            File.WriteAllBytes(path, blank);
            Host.Print("Screenshot saved: " + path);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The maximum is left out; a range with nothing in it gives the minimum.</summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
        /// <summary>Both ends are included.</summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    /// <summary>
    /// A state per layer; the level declares each layer's default state and the transitions
    /// (state, parameter, value, next state) that SetBool and SetTrigger follow, as a controller would.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, string> states = new Dictionary<int, string>();
        readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        readonly List<(string from, string parameter, bool value, string to)> transitions = new List<(string, string, bool, string)>();
        readonly List<(string parameter, bool value)> pending = new List<(string, bool)>();

        public void DeclareLayer(int layer, string defaultState) => states[layer] = defaultState;
        public void DeclareTransition(string from, string parameter, bool value, string to) => transitions.Add((from, parameter, value, to));

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => states[Math.Max(layer, 0)] = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo(states.TryGetValue(layer, out var s) ? s : null);
        public void SetLayerWeight(int layer, float weight) => weights[layer] = weight;
        public float GetLayerWeight(int layer) => weights.TryGetValue(layer, out var w) ? w : 0f;

        public void SetBool(string name, bool value)
        {
            pending.Add((name, value));
        }

        public void SetTrigger(string name) => pending.Add((name, true));

        /// <summary>The frame's animation step, after the scripts: what was set since is followed.</summary>
        internal void Step()
        {
            var set = new List<(string, bool)>(pending);
            pending.Clear();
            foreach (var (parameter, value) in set) Follow(parameter, value);
        }

        void Follow(string parameter, bool value)
        {
            foreach (var layer in new List<int>(states.Keys))
            {
                var t = transitions.Find(x => x.from == states[layer] && x.parameter == parameter && x.value == value);
                if (t.to != null) states[layer] = t.to;
            }
        }
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Canvas : Behaviour { }

    public class CanvasRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
        public Color GetColor() => color;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no speaker: the clip's name is printed, unless the listener is muted.</summary>
        public void Play()
        {
            if (AudioListener.volume > 0f) Host.Print("Sound: " + name);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}

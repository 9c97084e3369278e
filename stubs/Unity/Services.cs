// Stand-in for Unity's input, time, PlayerPrefs, immediate-mode GUI, scene manager and ads service. It draws nothing;
// the host's part (UnityStub.Host) sets what the player does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityStub;

namespace UnityEngine
{
    public enum KeyCode { Space }

    public struct Touch
    {
        public Vector2 position; // screen pixels, origin bottom left
    }

    public static class Input
    {
        public static int touchCount => Host.touches.Count;

        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= Host.touches.Count) { throw new ArgumentException("Index out of bounds."); }
            return new Touch { position = Host.touches[index] };
        }

        public static bool GetKeyUp(KeyCode key) => Host.keyUp == key;
    }

    /// <summary>A fixed 1/60 s a frame, counted from the program's start.</summary>
    public static class Time
    {
        public static float deltaTime => 1f / 60;
        public static float time => Host.frame / 60f;
        public static float realtimeSinceStartup => time;
    }

    /// <summary>Kept as tab-separated lines in a plain text file, so that values survive a restart.</summary>
    public static class PlayerPrefs
    {
        internal static string path = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values =>
            values ??= File.Exists(path)
                ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();

        internal static void Reload(string file) { path = file; values = null; }

        public static int GetInt(string key) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }
    }

    public class GUIContent
    {
        public string text, tooltip;
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
    }

    /// <summary>GUI points have their origin top left; only this frame's mouse click counts.</summary>
    public static class GUI
    {
        public static bool Button(Rect position, GUIContent content) => Host.click is Vector2 c && position.Contains(c);

        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
        {
            if (Host.click is Vector2 c && position.Contains(c))
            {
                return Mathf.Lerp(topValue, bottomValue, (c.y - position.y) / position.height);
            }
            return value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load happens at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) { Host.pendingScene = sceneBuildIndex; }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>No ad network: the result is what the host says the viewer does, Failed where nothing was said.</summary>
    public static class Advertisement
    {
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = Host.viewerResult ?? ShowResult.Failed;
            Host.viewerResult = null;
            options.resultCallback?.Invoke(result);
        }
    }
}

// Stand-in for the Unity engine (not the real one): application, time, input, the immediate-mode
// GUI, PlayerPrefs, WWW and the log. The host program (host/Host.cs) drives it frame by frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Application
    {
        internal static int? levelToLoad;
        internal static bool quitting;
        internal static Action<int> buildScene;

        public static int loadedLevel { get; private set; }

        /// <summary>
        /// The level loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index) => levelToLoad = index;

        internal static void LoadPending()
        {
            if (levelToLoad == null) return;
            loadedLevel = levelToLoad.Value;
            levelToLoad = null;
            foreach (GameObject go in GameObject.all.Where(go => go.transform.parent == null && !go.keep).ToList()) Object.Destroy(go);
            buildScene(loadedLevel);
        }

        public static void Quit()
        {
            if (quitting) return;
            quitting = true;
            foreach (MonoBehaviour script in MonoBehaviour.Active()) script.Send("OnApplicationQuit");
            Debug.Log("quit");
        }

        public static void OpenURL(string url) => Debug.Log("open " + url);
    }

    public static class Time
    {
        internal const float step = 0.02f;
        internal static double now;
        public static float timeScale = 1;
        public static int frameCount { get; internal set; }
        public static float deltaTime => step * timeScale;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode pressed;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == pressed;
    }

    public static class Screen
    {
        public const int width = 800, height = 480;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Kept in the JSON file that PLAYERPREFS_FILE names (playerprefs.json by default), so values
    /// survive launches as on a phone.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(path)) : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// There is no network here: the request completes at once with a blank placeholder texture
    /// named after the address.
    /// </summary>
    public class WWW
    {
        public readonly Texture2D texture;
        public bool isDone => true;
        public WWW(string url) { texture = new Texture2D(50, 50) { name = url }; }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public class GUIContent
    {
        public readonly string text;
        public GUIContent(string text) { this.text = text; }
    }

    public class GUIStyle
    {
        internal const int charWidth = 8, lineHeight = 16;
        public static readonly GUIStyle none = new GUIStyle();

        /// <summary>
        /// The height of the text wrapped at word breaks to the width, in fixed-size characters.
        /// </summary>
        public float CalcHeight(GUIContent content, float width)
        {
            int perLine = Math.Max(1, (int)(width / charWidth)), lines = 0;
            foreach (string paragraph in content.text.Replace("\r", "").Split('\n'))
            {
                int used = 0;
                lines++;
                foreach (string word in paragraph.Split(' '))
                {
                    if (used > 0 && used + 1 + word.Length > perLine) { lines++; used = 0; }
                    used += (used > 0 ? 1 : 0) + word.Length;
                }
            }
            return lines * lineHeight;
        }
    }

    /// <summary>
    /// Records what each frame's OnGUI draws, so the host can show it; a button returns true in
    /// the frame after the host clicks it.
    /// </summary>
    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        internal static string clicked;

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
        {
            scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
            scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
            drawn.Add(FormattableString.Invariant($"scroll view at {scrollPosition.y:0.##} of {viewRect.height:0.##}"));
            return scrollPosition;
        }

        public static void EndScrollView() { }

        public static void Label(Rect position, string text, GUIStyle style) => drawn.Add("label \"" + text.Replace("\n", "\\n") + "\"");

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button \"" + text + "\"");
            return text == clicked;
        }
    }
}

// Stand-in for the Unity engine (not Unity's code): input, time, camera, scenes, saved
// preferences, log, sound, GUI and UI, written from what the game's scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    /// <summary>The host sets these for a frame; the down flags, keys and touches last that frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mousePressed, mouseHeld;
        public static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mousePressed; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return keysPressed.Contains(key); }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time;
        /// <summary>
        /// A fixed 1/60 second scaled by timeScale, not the measured frame time as in Unity.
        /// </summary>
        public static float deltaTime { get { return timeScale / 60; } }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5, fieldOfView = 60;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main { get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            // Every camera is mapped as orthographic and unrotated, and p.z is added to the
            // camera's z rather than taken as a distance, unlike Unity.
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(string name)
        {
            int index = Engine.BuildList.FindIndex(s => s.name == name);
            if (index < 0) Debug.Log("Scene '" + name + "' is not in the build list");
            else LoadLevel(index);
        }

        /// <summary>The scene replaces the current one at the end of the frame.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.BuildList.Count) Debug.Log("Scene " + index + " is not in the build list");
            else Engine.pendingLevel = index;
        }

        public static void Quit() { Debug.Log("Application.Quit"); Engine.QuitCalled = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url + " (no browser here)"); }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, one "key=value" line each.</summary>
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                {
                    var kv = line.Split('=');
                    if (kv.Length == 2 && int.TryParse(kv[1], out var v)) values[kv[0].Trim()] = v;
                }
                return values;
            }
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out var v) ? v : 0; }

        public static void SetInt(string key, int value)
        {
            if (Values.TryGetValue(key, out var old) && old == value) return;
            values[key] = value;
            Save();
        }

        public static void DeleteAll() { Values.Clear(); Save(); }
        static void Save() { File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value)); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing is heard, and isPlaying stays true until Pause, whereas Unity clears it when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }

        // Plays on a new object of its own, which outlives the caller.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }
        public void Pause() { isPlaying = false; }
    }

    public class AudioClip : Object { }

    public class TrailRenderer : Behaviour
    {
        public string sortingLayerName;
    }

    public class Sprite : Object { }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class GUI
    {
        /// <summary>True in the frame the mouse goes down inside the rect; GUI y counts from the top.</summary>
        public static bool Button(Rect r, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            // True on the press, while Unity's button reports the click on release.
            return Input.mousePressed && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

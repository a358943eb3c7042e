/*
 * Stand-in for Unity's runtime services (Time, Application, WWW, PlayerPrefs, Screen, Input,
 * Debug, WaitForSeconds, AsyncOperation): the members the game's scripts call. The host sets the
 * screen, the input and the data folder; everything else does the plain work on this machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        internal static float frameLength;
        public static float time { get; internal set; }
        public static float deltaTime { get { return frameLength * timeScale; } }
    }

    public static class Application
    {
        private static string dataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Maze3D");
        public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
        public static bool quitting { get; set; }

        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(dataFolder); return dataFolder; }
            set { dataFolder = value; }
        }

        public static void LoadLevel(int index)
        {
            SceneManager.load(index);
        }

        public static AsyncOperation LoadLevelAsync(int index)
        {
            return SceneManager.loading = new AsyncOperation { buildIndex = index };
        }

        /// <summary>
        /// Unity hands the URL to the system browser; this stub only writes "open URL" and the URL
        /// to the console.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL " + url);
        }

        /// <summary>
        /// Unity closes the running player; this stub only writes "quit" and sets quitting, and the
        /// program keeps running.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("quit");
            quitting = true;
        }
    }

    /// <summary>Reads a local file, or "jar:file://DIR!/PATH" as DIR/PATH inside a phone package.</summary>
    public class WWW
    {
        public bool isDone { get { return true; } }
        public byte[] bytes { get; private set; }

        /// <summary>
        /// Unity's WWW loads in the background and isDone turns true later, with failures reported
        /// in its error text; this stub reads the whole file in the constructor, so isDone is
        /// always true and a missing file throws here.
        /// </summary>
        public WWW(string url)
        {
            string path = url.Replace("jar:file://", "").Replace("file://", "");
            string[] parts = path.Split('!');
            bytes = File.ReadAllBytes(parts.Length > 1 ? Path.Combine(parts[0], parts[1].TrimStart('/')) : path);
        }
    }

    /// <summary>Ints kept as "key=value" lines in a small file in persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static string file { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

        private static Dictionary<string, int> read()
        {
            if (!File.Exists(file))
                return new Dictionary<string, int>();
            return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
        }

        public static int GetInt(string key)
        {
            int value;
            return read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = read();
            prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Set by the host: keys held, keys pressed in this frame, touches on the screen.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static Touch[] touches = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        public static bool GetKey(KeyCode key)
        {
            return keysHeld.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int buildIndex;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}

// Stand-in for the Unity engine's services (UnityEngine): time, input, screen, log, stored
// preferences, the application, downloads, textures and sprites. The device is this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
        public static float time;
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        /// <summary>What the start program sets for one frame.</summary>
        public static KeyCode keyDown;
        public static bool mouseHeld, mouseDown, mouseUp;
        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// Unity tracks every key pressed in a frame; here only the single keyDown value can match.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        /// <summary>
        /// Only button 0 can read as pressed here; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

        internal static void Clear()
        {
            keyDown = KeyCode.None;
            mouseHeld = mouseDown = mouseUp = false;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Unity reports the real screen width; here it stays at 1280 unless code sets it.
        /// </summary>
        public static int width = 1280;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public enum RuntimePlatform { WindowsPlayer, Android }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-player");
        /// <summary>Set once Quit is called.</summary>
        public static bool quit;
        /// <summary>
        /// Platform is always Android and reachability is always a local network, whatever the
        /// machine.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) => Console.WriteLine("Browser: " + url);

        /// <summary>
        /// Unity closes the player; this stub only prints a line and sets the quit flag.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("Quit");
            quit = true;
        }
    }

    /// <summary>Kept in a file in Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string file;

        static Dictionary<string, string> Values
        {
            get
            {
                string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
                if (path != file)
                {
                    file = path;
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        /// <summary>
        /// Unity keeps changes in memory until Save or application exit; this stub writes the whole
        /// file on every set.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, JsonSerializer.Serialize(values));
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue("int:" + key, out string v) ? int.Parse(v) : defaultValue;
        public static void SetInt(string key, int value) => Set("int:" + key, value.ToString());
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue("string:" + key, out string v) ? v : defaultValue;
        public static void SetString(string key, string value) => Set("string:" + key, value);
    }

    /// <summary>Downloads http(s) over the network and reads file URLs and plain paths from disk.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task<byte[]> download;

        public WWW(string url)
        {
            try
            {
                download = url.StartsWith("http") ? http.GetByteArrayAsync(url)
                    : Task.FromResult(File.ReadAllBytes(url.StartsWith("file:") ? new Uri(url).LocalPath : url));
            }
            catch (Exception e)
            {
                download = Task.FromException<byte[]>(e);
            }
        }

        public bool isDone => download.IsCompleted;
        public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;
        public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// Unity decodes the image; here only the width and height are read from the header, with
        /// no pixels.
        /// </summary>
        public Texture2D texture => Texture2D.Read(bytes);
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>The size from a PNG or JPEG header; other data gives a blank 8x8 placeholder.</summary>
        internal static Texture2D Read(byte[] d)
        {
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
                return new Texture2D(d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19], d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23]);
            for (int i = 2; d.Length > 2 && d[0] == 0xFF && d[1] == 0xD8 && i + 8 < d.Length && d[i] == 0xFF; i += 2 + (d[i + 2] << 8 | d[i + 3]))
            {
                byte marker = d[i + 1];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    return new Texture2D(d[i + 7] << 8 | d[i + 8], d[i + 5] << 8 | d[i + 6]);
            }
            return new Texture2D(8, 8);
        }
    }

    public class Sprite : Object
    {
        public Rect rect { get; private set; }

        /// <summary>
        /// The texture and pivot are ignored; only the rect is kept.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { rect = rect };
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class RectTransform : Component
    {
        public Vector2 sizeDelta;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

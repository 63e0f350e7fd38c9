// Stand-in for the Unity engine's platform services (the engine, renderer and device are not
// rebuilt): settings saved to a file, Resources read from the output folder, simulated time, a
// fixed phone screen, and device calls that print a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public enum SystemLanguage { Arabic, ChineseSimplified, ChineseTraditional, English, French, Portuguese, Spanish, Unknown }

    public static class Application
    {
        /// <summary>IQ_DATA_PATH points it elsewhere; tests use a temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("IQ_DATA_PATH") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".iqtest");
                Directory.CreateDirectory(p);
                return p;
            }
        }

        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        /// <summary>From the process's culture: LANG=fr_FR.UTF-8 gives French.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                CultureInfo c = CultureInfo.CurrentUICulture;
                switch (c.TwoLetterISOLanguageName)
                {
                    case "ar": return SystemLanguage.Arabic;
                    case "en": return SystemLanguage.English;
                    case "es": return SystemLanguage.Spanish;
                    case "fr": return SystemLanguage.French;
                    case "pt": return SystemLanguage.Portuguese;
                    case "zh": return c.Name.Contains("Hant") || c.Name.EndsWith("TW") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);
    }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
        public static int sleepTimeout;
        /// <summary>
        /// Ignored here, so width and height stay 720 by 1280; Unity's SetResolution changes the
        /// screen size.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Time
    {
        public static float realtimeSinceStartup { get; internal set; }
        public static float deltaTime => PlayerLoop.deltaTime;
    }

    public static class Handheld
    {
        public static void Vibrate() => Console.WriteLine("[vibrate]");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints = new Dictionary<string, int>();
            public Dictionary<string, float> floats = new Dictionary<string, float>();
            public Dictionary<string, string> strings = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        static Store store;
        static string file;

        static Store S
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (f != file)
                {
                    file = f;
                    store = File.Exists(f) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(f), options) : new Store();
                }
                return store;
            }
        }

        static void Set<T>(Dictionary<string, T> d, string key, T value)
        {
            S.ints.Remove(key);
            S.floats.Remove(key);
            S.strings.Remove(key);
            d[key] = value;
            // Writes the whole file on every set; Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            File.WriteAllText(file, JsonSerializer.Serialize(store, options));
        }

        public static int GetInt(string key, int defaultValue = 0) => S.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => S.strings.TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Set(S.ints, key, value);
        public static void SetFloat(string key, float value) => Set(S.floats, key, value);
        public static void SetString(string key, string value) => Set(S.strings, key, value);

        public static void DeleteAll()
        {
            S.ints.Clear();
            S.floats.Clear();
            S.strings.Clear();
            File.WriteAllText(file, JsonSerializer.Serialize(store, options));
        }
    }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>A TextAsset from .json/.xml/.txt, a Sprite from .png under the output's Resources folder; null when nothing matches.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string full = Path.Combine(AppContext.BaseDirectory, "Resources", path ?? "");
            string dir = Path.GetDirectoryName(full);
            if (string.IsNullOrEmpty(path) || !Directory.Exists(dir)) return null;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
            {
                string ext = Path.GetExtension(f);
                Object asset = ext == ".png" ? new Sprite() : new[] { ".json", ".xml", ".txt" }.Contains(ext) ? new TextAsset { text = File.ReadAllText(f) } : null;
                if (asset is T found)
                {
                    found.name = Path.GetFileName(path);
                    return found;
                }
            }
            return null;
        }

        public static Object Load(string path) => Load<Object>(path);
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Fills public fields and public properties; Unity's JsonUtility fills public and
        /// [SerializeField] fields but never properties.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
    }

    public enum TextureFormat { RGB24 }

    /// <summary>No renderer: ReadPixels reads a blank screen; EncodeToPNG writes a real PNG of the pixels.</summary>
    public class Texture2D : Object
    {
        readonly int width, height;
        readonly byte[] rgb;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGB24, false) { }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            rgb = new byte[width * height * 3];
        }

        /// <summary>
        /// Ignores the rectangle and the offsets and makes every pixel white; Unity copies the
        /// given screen area into the texture at destX, destY.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) => Array.Fill(rgb, (byte)255);

        public void Apply() { }

        public byte[] EncodeToPNG()
        {
            MemoryStream raw = new MemoryStream();
            using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
                for (int y = 0; y < height; y++)
                {
                    z.WriteByte(0);
                    z.Write(rgb, y * width * 3, width * 3);
                }
            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", raw.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        static byte[] BigEndian(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };

        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(BigEndian(data.Length));
            s.Write(body);
            s.Write(BigEndian((int)~crc));
        }
    }

    public class WWW
    {
        public readonly bool isDone = true;
        public readonly byte[] bytes;
        public WWW(string url) { bytes = File.Exists(url) ? File.ReadAllBytes(url) : new byte[0]; }
    }
}

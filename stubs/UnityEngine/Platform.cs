// Stands in for Unity's engine (UnityEngine): the device side — Debug to the console, PlayerPrefs in a file,
// a fixed screen and system, an input with no touches or keys, an Android bridge that answers as a plain device, IMGUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(Text(message)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + Text(message)); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + Text(message)); }
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }
    }

    // Kept in PlayerPrefs.txt under persistentDataPath, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, object> Prefs
        {
            get
            {
                string file = FilePath;
                if (prefs != null && loadedFrom == file) return prefs;
                prefs = new Dictionary<string, object>();
                loadedFrom = file;
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Unescape(p[1]), v = Unescape(p[2]);
                        if (p[0] == "i") prefs[key] = int.Parse(v, CultureInfo.InvariantCulture);
                        else if (p[0] == "f") prefs[key] = float.Parse(v, CultureInfo.InvariantCulture);
                        else prefs[key] = v;
                    }
                return prefs;
            }
        }

        public static int GetInt(string key) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return Prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static string GetString(string key) { object v; return Prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
        public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Prefs[key] = value; Save(); }
        public static void SetString(string key, string value) { Prefs[key] = value ?? ""; Save(); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }

        public static void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Prefs)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                sb.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t')
                  .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, sb.ToString());
        }

        internal static void Reset() { prefs = null; loadedFrom = null; }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 960 by 640 at 160 dpi here, whatever the window or device; Unity reports the real
        /// screen.
        /// </summary>
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
        public static float dpi { get { return 160f; } }
        /// <summary>
        /// This only stores the value and nothing on the device changes, whereas on a mobile device
        /// Unity applies it to the screen's sleep timer.
        /// </summary>
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        public static string deviceModel { get { return "Desktop"; } }
        public static string deviceName { get { return "stand-in"; } }
        /// <summary>
        /// This is a constant here, unlike Unity's per-device identifier, and
        /// AndroidJavaObject.Call builds the push registration id from it, so every run registers
        /// the same id.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return "0000000000000000000000000000000000000001"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static string graphicsDeviceVendor { get { return "None"; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "NULL 1.0"; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static int graphicsPixelFillrate { get { return -1; } }
        public static int graphicsShaderLevel { get { return 30; } }
        public static int processorCount { get { return 4; } }
        public static bool supportsGyroscope { get { return false; } }
        public static int systemMemorySize { get { return 4096; } }
    }

    /// <summary>
    /// Only None and Escape exist here, whereas Unity's KeyCode names every key, so code that uses
    /// any other key does not compile against this stub.
    /// </summary>
    public enum KeyCode { None = 0, Escape = 27 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        internal int m_fingerId;
        internal TouchPhase m_phase;
        public int fingerId { get { return m_fingerId; } }
        public TouchPhase phase { get { return m_phase; } }
    }

    // No touches, keys, buttons or joysticks.
    public static class Input
    {
        public static bool compensateSensors { get; set; }
        /// <summary>
        /// Always the origin here; Unity gives the pointer's pixel position.
        /// </summary>
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentException("Index out of bounds."); }
        public static float GetAxis(string axisName) { return 0f; }
        public static bool GetButton(string buttonName) { return false; }
        public static bool GetButtonDown(string buttonName) { return false; }
        public static bool GetButtonUp(string buttonName) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static string[] GetJoystickNames() { return new string[0]; }
    }

    public delegate void AndroidJavaRunnable();

    // A plain device: android.os.Environment reports the external storage folder the start program sets
    // (PlayerLoop.ExternalStoragePath); every other call is logged and answers a default.
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal readonly string path;
        internal AndroidJavaObject(string className, string path) { this.className = className; this.path = path; }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            if (className == "java.io.File" && (methodName == "getPath" || methodName == "getAbsolutePath") && typeof(ReturnType) == typeof(string))
                return (ReturnType)(object)path;
            return Default<ReturnType>(methodName);
        }
        public void Call(string methodName, params object[] args)
        {
            // the activity runs what it is given on its UI thread; the game's push registration (RegisterGCM) is
            // answered by the device's push service with this device's registration id, sent as UnitySendMessage
            // sends to the game object of that name
            if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable)
            {
                ((AndroidJavaRunnable)args[0])();
                return;
            }
            if (className == "com.unity3d.player.UnityPlayer.currentActivity" && methodName == "RegisterGCM")
            {
                Debug.Log("AndroidJava stand-in: push registration of this device");
                GameObject receiver = GameObject.Find("DH_GoogleGCMMgr");
                if (receiver != null) receiver.SendMessage("RegisterGCMFinished", "gcm-" + SystemInfo.deviceUniqueIdentifier);
                return;
            }
            Default<object>(methodName);
        }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            if (className == "android.os.Environment")
            {
                string storage = PlayerLoop.ExternalStoragePath;
                if (methodName == "getExternalStorageState" && typeof(ReturnType) == typeof(string))
                    return (ReturnType)(object)(storage != null ? "mounted" : "removed");
                if (methodName == "getExternalStorageDirectory" && typeof(ReturnType) == typeof(AndroidJavaObject))
                    return storage != null ? (ReturnType)(object)new AndroidJavaObject("java.io.File", storage.TrimEnd('/', '\\')) : default(ReturnType);
            }
            return Default<ReturnType>(methodName);
        }

        public FieldType GetStatic<FieldType>(string fieldName) { return Default<FieldType>(fieldName); }

        T Default<T>(string member)
        {
            Debug.Log("AndroidJava stand-in: " + className + "." + member + " (no device; default answer)");
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + member, null);
            return default(T);
        }

        /// <summary>
        /// Releases nothing here; Unity's Dispose frees the Java reference the object holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null) { }
    }

    public sealed class GUILayoutOption { }

    // OnGUI is never called by the stand-in player.
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
    }
    public static class GUILayout
    {
        public static void Label(string text, params GUILayoutOption[] options) { }
    }
}

// Stands in for Unity's engine (UnityEngine): the player loop with a fixed time step, scenes registered by the host,
// Time, Application, and the yield instructions of coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    // The host's part: the start program and the tests say which script stands at the root of each scene,
    // where the data folders are, and run the loop.
    public static class PlayerLoop
    {
        public static string DataPath, PersistentDataPath, StreamingAssetsPath;
        public static string ResourcesPath;        // folder of the game's own data files that Resources.Load gives as TextAssets
        public static string ExternalStoragePath;  // what android.os.Environment reports as external storage
        public static float FrameTime = 0.02f, FixedTimeStep = 0.02f;
        public static bool RealTime;                // pace frames to the wall clock (the start program), else run as fast as possible
        public static bool Hurry;                   // while RealTime, frames for a while run as fast as they can, and the pace goes on after them
        static long hurried;                        // the milliseconds of game time the hurried frames ran ahead of the wall clock
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool HasQuit { get; internal set; }

        internal static readonly List<KeyValuePair<string, Type[]>> scenes = new List<KeyValuePair<string, Type[]>>();
        internal static readonly Dictionary<string, Type[]> prefabs = new Dictionary<string, Type[]>();
        internal sealed class SceneObject { internal string scene, name, view; internal Type[] scripts; }
        internal static readonly List<SceneObject> sceneObjects = new List<SceneObject>();
        internal static int pendingLevel = -1;
        internal static AsyncOperation pendingOp;
        static double fixedTime;
        static readonly Stopwatch clock = new Stopwatch();

        // Scenes get build indices in the order they are registered; index 0 is the first scene.
        public static void RegisterScene(string name, params Type[] rootScripts)
        {
            scenes.Add(new KeyValuePair<string, Type[]>(name, rootScripts));
        }

        // An object of a scene with the scripts it holds: a wired object of that name (a placeholder the root script's
        // fields got) or else a further object the code finds by name.
        public static void RegisterSceneObject(string scene, string objectName, params Type[] scripts)
        {
            sceneObjects.Add(new SceneObject { scene = scene, name = objectName, scripts = scripts });
        }

        // An object of a scene built from a view (a prefab description, see Views.cs) at a Resources path: the described
        // prefab is instantiated into the scene under that name (onto the wired object of that name if there is one).
        public static void RegisterSceneView(string scene, string objectName, string resourcesPath)
        {
            sceneObjects.Add(new SceneObject { scene = scene, name = objectName, view = resourcesPath });
        }

        // The scripts at the root of a prefab (a Resources path), which its blank placeholder holds.
        public static void RegisterPrefab(string path, params Type[] rootScripts)
        {
            prefabs[path] = rootScripts;
        }

        // Loads scene 0 as the player does at start.
        public static void Start()
        {
            if (scenes.Count == 0) throw new InvalidOperationException("no scene registered");
            clock.Restart();
            Load(0, false);
        }

        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames && !HasQuit; i++) Frame();
        }

        // Runs frames until the condition holds (checked before each frame); false if maxFrames ran out or the player quit.
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames && !HasQuit; i++)
            {
                if (condition()) return true;
                Frame();
            }
            return condition();
        }

        // Back to an empty player: destroys every object and forgets scenes, time, loaded resources and prefs.
        public static void Reset()
        {
            Engine.Reset();
            scenes.Clear();
            prefabs.Clear();
            sceneObjects.Clear();
            pendingLevel = -1; pendingOp = null; fixedTime = 0.0; HasQuit = false; Hurry = false; hurried = 0; Application.quitRequested = false;
            Exceptions.Clear();
            Time.Reset();
            clock.Reset();
            Application.loadedLevelField = -1; Application.loadedLevelNameField = "";
            Resources.Reset();
            PlayerPrefs.Reset();
            Triggers.Reset();
        }

        static void Frame()
        {
            if (!clock.IsRunning) clock.Start();
            Time.Advance(FrameTime);
            Engine.RunStarts();
            float dt = Time.deltaTimeField;
            while (FixedTimeStep > 0f && fixedTime + FixedTimeStep <= Time.time + 1E-04f)
            {
                fixedTime += FixedTimeStep;
                Time.deltaTimeField = FixedTimeStep;
                Engine.FixedUpdate();
                Triggers.Step();
            }
            Time.deltaTimeField = dt;
            Engine.RunStarts();
            Engine.Update();
            Engine.RunInvokes();
            Engine.ResumeCoroutines(Engine.Wait.Frame);
            Engine.LateUpdate();
            Engine.ResumeCoroutines(Engine.Wait.EndOfFrame);
            Engine.FlushDestroyQueue();
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                Load(level, true);
            }
            if (Application.quitRequested) HasQuit = true;
            if (RealTime)
            {
                int wait = (int)(Time.realtimeSinceStartup * 1000f - hurried - clock.ElapsedMilliseconds);
                if (wait > 0 && Hurry) hurried += wait;
                else if (wait > 0) Thread.Sleep(wait);
            }
        }

        // Destroys what was not kept with DontDestroyOnLoad, then creates the scene's root object with its registered scripts
        // and the scene's registered objects; as in Unity they all exist before the first of them wakes.
        static void Load(int index, bool sendLoaded)
        {
            foreach (GameObject g in Engine.sceneObjects.ToArray())
                if (!g.destroyed && g.tr.parentField == null && !g.keep) Engine.DestroyNow(g);
            Engine.FlushDestroyQueue();
            Application.loadedLevelField = index;
            Application.loadedLevelNameField = scenes[index].Key;
            Engine.BeginLoad();
            try
            {
                GameObject root = null;
                if (scenes[index].Value.Length > 0)
                {
                    root = new GameObject(scenes[index].Value[0].Name);
                    foreach (Type t in scenes[index].Value) Engine.AddComponent(root, t, 0);
                }
                foreach (SceneObject o in sceneObjects)
                {
                    if (o.scene != scenes[index].Key) continue;
                    // an object at the top of the scene or one the root script's own fields got
                    GameObject g = Engine.sceneObjects.Find(x => !x.destroyed && !x.keep && x.name == o.name
                        && (x.tr.parentField == null || (root != null && x.tr.parentField == root.tr))) ?? new GameObject(o.name) { blank = true };
                    if (g.name == "Main Camera") g.tag = "MainCamera";   // as Unity tags a scene's default camera
                    if (o.view != null) Views.Apply(g, o.view);
                    else foreach (Type t in o.scripts) if (g.GetComponent(t) == null) Engine.AddComponent(g, t, 0);
                }
            }
            finally { Engine.EndLoad(); }
            if (pendingOp != null) { pendingOp.isDoneField = true; pendingOp = null; }
            if (sendLoaded) Engine.SendToAll("OnLevelWasLoaded", index);
        }
    }

    public static class Time
    {
        internal static float deltaTimeField;
        static double timeField, realField;
        static float scale = 1f;
        static int frames;
        public static float deltaTime { get { return deltaTimeField; } }
        public static float time { get { return (float)timeField; } }
        public static float realtimeSinceStartup { get { return (float)realField; } }
        public static float timeScale { get { return scale; } set { scale = value; } }
        public static int frameCount { get { return frames; } }

        internal static void Advance(float dt)
        {
            frames++;
            realField += dt;
            deltaTimeField = dt * scale;
            timeField += deltaTimeField;
        }
        internal static void Reset() { deltaTimeField = 0f; timeField = realField = 0.0; scale = 1f; frames = 0; }
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsPlayer = 2, WindowsWebPlayer = 5, WindowsEditor = 7, XBOX360 = 10, LinuxPlayer = 13 }

    public static class Application
    {
        internal static int loadedLevelField = -1;
        internal static string loadedLevelNameField = "";
        internal static bool quitRequested;

        // the desktop player of the system it runs on (the code joins file paths with '\\' on a Windows one)
        public static RuntimePlatform platform { get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; } }
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; }
        public static int loadedLevel { get { return loadedLevelField; } }
        public static string loadedLevelName { get { return loadedLevelNameField; } }
        public static string dataPath { get { return PlayerLoop.DataPath ?? Path.Combine(Environment.CurrentDirectory, "Data"); } }
        public static string persistentDataPath { get { return PlayerLoop.PersistentDataPath ?? Path.Combine(Environment.CurrentDirectory, "persistent"); } }
        public static string streamingAssetsPath { get { return PlayerLoop.StreamingAssetsPath ?? Path.Combine(dataPath, "StreamingAssets"); } }

        // As in the player, the level is loaded at the end of the frame.
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= PlayerLoop.scenes.Count) { Debug.LogError("Level index " + index + " is out of range (not in the build settings)"); return; }
            PlayerLoop.pendingLevel = index;
        }
        public static void LoadLevel(string name)
        {
            int i = PlayerLoop.scenes.FindIndex(s => s.Key == name);
            if (i < 0) { Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings."); return; }
            LoadLevel(i);
        }
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            LoadLevel(levelName);
            if (PlayerLoop.scenes.FindIndex(s => s.Key == levelName) < 0) op.isDoneField = true;
            else PlayerLoop.pendingOp = op;
            return op;
        }
        public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal string name;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        internal Engine.Wait wait;
        internal object waitObject;
        internal float until;
        internal int setFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        internal bool isDoneField;
        public float progress { get { return isDoneField ? 1f : 0f; } }
    }
}

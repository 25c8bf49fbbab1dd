// Stands in for Unity's engine (UnityEngine): assets — Resources, TextAsset, AssetBundle, materials, shaders and textures.
// Art is missing: a prefab path loads as a blank GameObject named after its last segment, or as the prefab its
// description builds (Views.cs); text data comes from the game's own data files in the folder the start program sets
// (PlayerLoop.ResourcesPath).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Object o;
            var key = (path, systemTypeInstance);
            if (cache.TryGetValue(key, out o) && o) return o;
            o = null;
            // a prefab that the game's data describes (a view) is built from its description
            GameObject view = systemTypeInstance == typeof(TextAsset) ? null : Views.Prefab(path);
            if (view != null)
            {
                if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject)) o = view;
                else if (systemTypeInstance == typeof(Transform)) o = view.tr;
                else if (typeof(Component).IsAssignableFrom(systemTypeInstance)) o = view.GetComponent(systemTypeInstance);
            }
            if (o == null && (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset)))
            {
                string file = DataFile(path);
                // art that a file stands for is a blank of its kind (a ".mat" file a material), as its importer makes it
                if (file != null && Path.GetExtension(file) == ".mat" && systemTypeInstance == typeof(Object)) o = Blank(Path.GetFileNameWithoutExtension(file), typeof(Material));
                else if (file != null) o = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileNameWithoutExtension(file) };
            }
            // A path with no asset gives a blank of the asked type here (only a TextAsset request
            // stays null), unlike Unity, which returns null.
            if (o == null && systemTypeInstance != typeof(TextAsset))
            {
                o = Blank(path.Substring(path.LastIndexOf('/') + 1), systemTypeInstance);
            }
            Type[] scripts;
            GameObject go = o as GameObject ?? (o is Component ? ((Component)o).gameObject : null);
            if (go != null && PlayerLoop.prefabs.TryGetValue(path, out scripts))
                foreach (Type t in scripts) go.GetComponent(t);
            return cache[key] = o;
        }

        /// <summary>
        /// Nothing is unloaded and the operation is done at once in this stub, unlike Unity, which
        /// unloads unused assets asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDoneField = true }; }

        internal static void Reset() { cache.Clear(); Views.Reset(); }

        // A blank asset of the asked type: a GameObject (with the component if one is asked for) kept out of the scene.
        internal static Object Blank(string name, Type type)
        {
            if (type == typeof(Object) || type == typeof(GameObject)) return new GameObject(name, true) { blank = true };
            if (typeof(Component).IsAssignableFrom(type)) return Engine.AddComponent(new GameObject(name, true) { blank = true }, type, 0);
            return Engine.Placeholder(type, name, null, null);
        }

        static string DataFile(string path)
        {
            string root = PlayerLoop.ResourcesPath;
            if (string.IsNullOrEmpty(root)) return null;
            string full = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar));
            string dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            if (File.Exists(full)) return full;
            foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full) && Path.GetExtension(f) != ".prefab") return f;
            return null;
        }
    }

    public sealed class TextAsset : Object
    {
        internal readonly byte[] bytes;
        internal TextAsset(byte[] bytes) { this.bytes = bytes; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public sealed class AssetBundle : Object
    {
        // Bundles are art: a bundle file that exists opens, and what is loaded from it is a blank of the asked type; a
        // GameObject asset that a view describes (Resources path assetbundles/<bundle>/<asset>) is built from it.
        public static AssetBundle CreateFromFile(string path)
        {
            if (path == null || !File.Exists(path)) return null;
            return new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
        }
        public Object mainAsset { get { return Resources.Blank(name, typeof(GameObject)); } }
        public Object Load(string name, Type type)
        {
            if (destroyed) return null;
            GameObject view = type == typeof(Object) || type == typeof(GameObject) ? Views.Prefab("assetbundles/" + this.name + "/" + name) : null;
            return view != null ? view : Resources.Blank(name, type);
        }
        public AssetBundleRequest LoadAsync(string name, Type type) { return new AssetBundleRequest { isDoneField = true, asset = Load(name, type) }; }
        /// <summary>
        /// Always empty in this stub, unlike Unity, which returns every asset in the bundle.
        /// </summary>
        public Object[] LoadAll() { return new Object[0]; }
        /// <summary>
        /// The argument is ignored and loaded objects stay alive, unlike Unity, which destroys them
        /// when it is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects) { destroyed = true; }
    }

    public sealed class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            Shader s;
            if (name == null) return null;
            // Any name gives a shader here, unlike Unity, which returns null for a shader it
            // cannot find.
            if (!shaders.TryGetValue(name, out s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Shader shader { get; set; }
        public Color color { get { return Get("_Color", Color.white); } set { props["_Color"] = value; } }
        public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { props["_MainTex"] = value; } }
        public Vector2 mainTextureOffset { get { return Get("_MainTex.offset", Vector2.zero); } set { props["_MainTex.offset"] = value; } }
        public Vector2 mainTextureScale { get { return Get("_MainTex.scale", Vector2.one); } set { props["_MainTex.scale"] = value; } }
        public void SetColor(string propertyName, Color color) { props[propertyName] = color; }
        public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { props[propertyName + ".offset"] = offset; }
        public void SetTextureScale(string propertyName, Vector2 scale) { props[propertyName + ".scale"] = scale; }
        T Get<T>(string key, T def) { object v; return props.TryGetValue(key, out v) && v is T ? (T)v : def; }
    }

    public class Texture : Object
    {
        internal int w, h;
        internal int width { get { return w; } }
        internal int height { get { return h; } }
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;
        public Texture2D(int width, int height) { w = width; h = height; pixels = new Color[Math.Max(0, width * height)]; }
        /// <summary>
        /// Out-of-range coordinates are dropped here, unlike Unity, which clamps or repeats them by
        /// the wrap mode.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < w && y < h) pixels[y * w + x] = color; }
        /// <summary>
        /// Does nothing here; Unity uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) { w = width; h = height; }
        public bool Create() { return true; }
        public void Release() { }
    }
}

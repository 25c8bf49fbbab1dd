// Stands in for Unity's prefab assets (and the prefab objects of a scene): a prefab that the game's data describes in a
// plain file, <Resources path>.prefab under PlayerLoop.ResourcesPath (a "view", format in data/game/README.md), is
// built from it: its objects by path, active state, scripts and inspector values. What it does not name stays blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    internal static class Views
    {
        static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

        internal static void Reset() { assets.Clear(); }

        // The description file of a Resources path, or null.
        internal static string FileOf(string path)
        {
            string root = PlayerLoop.ResourcesPath;
            if (string.IsNullOrEmpty(root) || string.IsNullOrEmpty(path)) return null;
            string file = Path.Combine(root, path.Replace('/', Path.DirectorySeparatorChar) + ".prefab");
            return File.Exists(file) ? file : null;
        }

        // The described prefab at a Resources path as an asset (out of the scene, no messages), built once; null if none.
        internal static GameObject Prefab(string path)
        {
            GameObject g;
            if (assets.TryGetValue(path, out g) && g) return g;
            string file = FileOf(path);
            if (file == null) return null;
            g = new GameObject(path.Substring(path.LastIndexOf('/') + 1), true) { blank = true };
            assets[path] = g;   // before it is built: a description may reference itself
            Build(g, file, path);
            return g;
        }

        // A scene object built from the description at a Resources path (onto the object g, which keeps its name).
        internal static void Apply(GameObject g, string path)
        {
            string file = FileOf(path);
            if (file == null) { Fail(path, "no description file " + path + ".prefab under " + PlayerLoop.ResourcesPath); return; }
            g.blank = true;
            Build(g, file, path);
        }

        static void Fail(string path, string message)
        {
            Engine.Report(new FormatException("view " + path + ": " + message), "view " + path);
        }

        sealed class Pending { internal Component component; internal JsonElement fields; internal string where; }

        static void Build(GameObject root, string file, string path)
        {
            JsonDocument doc;
            try
            {
                doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            }
            catch (JsonException e) { Fail(path, e.Message); return; }
            JsonElement objects;
            if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty("objects", out objects) || objects.ValueKind != JsonValueKind.Object)
            {
                Fail(path, "no \"objects\"");
                return;
            }
            // first the objects and their scripts, then the inspector values (which may reference any of them)
            List<Pending> pending = new List<Pending>();
            foreach (JsonProperty o in objects.EnumerateObject())
            {
                GameObject g = At(root, o.Name);
                JsonElement e;
                if (o.Value.TryGetProperty("active", out e))
                {
                    if (e.ValueKind != JsonValueKind.True && e.ValueKind != JsonValueKind.False) Fail(path, "\"" + o.Name + "\": active takes true or false");
                    else g.SetActive(e.GetBoolean());
                }
                // "tag": the object's tag, as the prefab set it
                if (o.Value.TryGetProperty("tag", out e)) g.tag = e.GetString();
                JsonElement fields;
                bool hasFields = o.Value.TryGetProperty("fields", out fields) && fields.ValueKind == JsonValueKind.Object;
                List<string> scripts = new List<string>();
                if (o.Value.TryGetProperty("scripts", out e))
                    foreach (JsonElement s in e.EnumerateArray()) scripts.Add(s.GetString());
                if (hasFields)
                    foreach (JsonProperty f in fields.EnumerateObject()) if (!scripts.Contains(f.Name)) scripts.Add(f.Name);
                foreach (string name in scripts)
                {
                    Type t = Engine.FindType(name);
                    if (t == null || t.IsAbstract) { Fail(path, "\"" + o.Name + "\": no script class " + name); continue; }
                    JsonElement values = default(JsonElement);
                    bool hasValues = hasFields && fields.TryGetProperty(name, out values);
                    Component c = null;
                    foreach (Component x in g.components) if (!x.destroyed && x.GetType() == t) { c = x; break; }
                    if (c == null)
                    {
                        List<string> named = new List<string>();
                        if (hasValues) foreach (JsonProperty v in values.EnumerateObject()) named.Add(v.Name);
                        c = Engine.AddComponent(g, t, true, null, named);
                    }
                    if (hasValues) pending.Add(new Pending { component = c, fields = values, where = "\"" + o.Name + "\" " + name });
                }
            }
            foreach (Pending p in pending)
            {
                FieldInfo[] serialized = Engine.SerializedFields(p.component.GetType());
                List<GameObject> wired = new List<GameObject>();
                foreach (JsonProperty v in p.fields.EnumerateObject())
                {
                    FieldInfo f = Array.Find(serialized, x => x.Name == v.Name);
                    // A name with no serialized field is reported and skipped, whereas Unity's own
                    // deserializer drops unknown fields silently.
                    if (f == null) { Fail(path, p.where + ": no inspector field " + v.Name); continue; }
                    try { f.SetValue(p.component, Value(v.Value, f.FieldType, root, p.component, f.Name, wired)); }
                    catch (Exception e) when (e is FormatException || e is InvalidOperationException || e is ArgumentException || e is OverflowException)
                    {
                        Fail(path, p.where + "." + v.Name + ": " + e.Message);
                    }
                }
                Engine.WakeWiredLater(wired);
            }
        }

        // The object at a path from the root ("" = the root); objects on the way are made (blank, active).
        static GameObject At(GameObject root, string path)
        {
            Transform t = root.tr;
            if (path.Length > 0)
                foreach (string part in path.Split('/'))
                {
                    Transform next = null;
                    foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
                    if (next == null)
                    {
                        GameObject g = new GameObject(part, root.isAsset) { blank = true };
                        g.tr.parentField = t;
                        t.children.Add(g.tr);
                        next = g.tr;
                    }
                    t = next;
                }
            return t.go;
        }

        // An inspector value of type t from JSON.
        static object Value(JsonElement v, Type t, GameObject root, Component owner, string field, List<GameObject> wired)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.Null:
                    if (t.IsValueType) throw new FormatException("null for a " + t.Name);
                    return null;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    if (t != typeof(bool)) throw new FormatException("a boolean for a " + t.Name);
                    return v.GetBoolean();
                case JsonValueKind.Number:
                    if (t.IsEnum) return Enum.ToObject(t, v.GetInt64());
                    if (t == typeof(float) || t == typeof(double) || t == typeof(decimal)) return Convert.ChangeType(v.GetDouble(), t, CultureInfo.InvariantCulture);
                    if (t.IsPrimitive && t != typeof(bool) && t != typeof(char)) return Convert.ChangeType(v.GetInt64(), t, CultureInfo.InvariantCulture);
                    throw new FormatException("a number for a " + t.Name);
                case JsonValueKind.String:
                    string s = v.GetString();
                    if (t == typeof(string)) return s;
                    if (t.IsEnum) return Enum.Parse(t, s);
                    if (typeof(Object).IsAssignableFrom(t))
                    {
                        GameObject g;
                        if (s.StartsWith("#")) g = At(root, s.Substring(1));
                        else if (s.StartsWith("@"))
                        {
                            g = Prefab(s.Substring(1));
                            if (g == null) return Resources.Load(s.Substring(1), t);   // not described: a blank prefab, as today
                        }
                        else throw new FormatException("\"" + s + "\" for a " + t.Name + " (\"#path\" or \"@path\")");
                        return Of(g, t, s);
                    }
                    throw new FormatException("a string for a " + t.Name);
                case JsonValueKind.Array:
                    Type e = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
                    if (e == null) throw new FormatException("an array for a " + t.Name);
                    List<object> items = new List<object>();
                    foreach (JsonElement x in v.EnumerateArray())
                    {
                        object item = Value(x, e, root, owner, field, wired);
                        // A null entry in an array or list of engine objects is replaced by
                        // whatever Engine.Placeholder gives for this field, wired to the owning
                        // component. In Unity such an entry stays a missing, null reference.
                        if (item == null && x.ValueKind == JsonValueKind.Null && typeof(Object).IsAssignableFrom(e))
                        {
                            item = Engine.Placeholder(e, field, owner.go, new Engine.Wiring { component = owner });
                            if (item is GameObject) wired.Add((GameObject)item);
                            else if (item is Component) wired.Add(((Component)item).go);
                        }
                        items.Add(item);
                    }
                    if (t.IsArray)
                    {
                        Array a = Array.CreateInstance(e, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        return a;
                    }
                    IList list = (IList)Activator.CreateInstance(t);
                    foreach (object item in items) list.Add(item);
                    return list;
                case JsonValueKind.Object:
                    // a [Serializable] class or a Unity value type (Vector3, Color, ...): its fields by name
                    if (typeof(Object).IsAssignableFrom(t) || t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsAbstract) throw new FormatException("an object for a " + t.Name);
                    object r = Activator.CreateInstance(t, true);
                    foreach (JsonProperty p in v.EnumerateObject())
                    {
                        FieldInfo f = t.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                        if (f == null) throw new FormatException(t.Name + " has no field " + p.Name);
                        f.SetValue(r, Value(p.Value, f.FieldType, root, owner, field, wired));
                    }
                    return r;
            }
            throw new FormatException("unreadable value for a " + t.Name);
        }

        // What a field of type t takes from an object: the object, its transform or its component of that type.
        static object Of(GameObject g, Type t, string reference)
        {
            if (t == typeof(GameObject) || t == typeof(Object)) return g;
            if (t == typeof(Transform)) return g.tr;
            if (typeof(Component).IsAssignableFrom(t))
            {
                Component c = g.GetComponent(t);
                if (c == null) throw new FormatException(reference + " holds no " + t.Name);
                return c;
            }
            throw new FormatException(reference + " for a " + t.Name);
        }
    }
}

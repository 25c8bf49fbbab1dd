// Stands in for Unity's engine (UnityEngine): the internal runtime — scene objects, script messages found by name,
// activation, destruction, cloning, coroutines and invokes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();   // the behaviours' order, the ones not started yet
        static bool anyDestroyed;                 // a behaviour was destroyed: the lists drop it at the frame's end
        // the behaviours, in their order, that have a frame's method
        static readonly Dictionary<string, List<MonoBehaviour>> receivers = new[] { "FixedUpdate", "Update", "LateUpdate" }.ToDictionary(m => m, m => new List<MonoBehaviour>());
        static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        // While a scene loads, Awake/OnEnable wait until all its objects exist (as in Unity); then they run in order.
        static bool loading;
        static readonly List<Action> deferred = new List<Action>();
        static readonly HashSet<MonoBehaviour> deferredWake = new HashSet<MonoBehaviour>();

        class InvokeEntry { public MonoBehaviour owner; public string name; public float due, rate; }

        internal static void Reset()
        {
            foreach (GameObject g in sceneObjects.ToArray()) if (!g.destroyed && g.tr.parentField == null) DestroyNow(g);
            sceneObjects.Clear(); behaviours.Clear(); unstarted.Clear(); foreach (List<MonoBehaviour> r in receivers.Values) r.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear();
            loading = false; deferred.Clear(); deferredWake.Clear();
        }

        internal static void BeginLoad() { loading = true; }

        internal static void EndLoad()
        {
            loading = false;
            Action[] list = deferred.ToArray();
            deferred.Clear();
            deferredWake.Clear();
            foreach (Action a in list) a();
        }

        // ---------- messages by name ----------
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        internal static MethodInfo[] Methods(Type t, string name)
        {
            var key = (t, name);
            MethodInfo[] r;
            if (methodCache.TryGetValue(key, out r)) return r;
            List<MethodInfo> list = new List<MethodInfo>();
            HashSet<int> counts = new HashSet<int>();
            for (Type b = t; b != null && b != typeof(Object); b = b.BaseType)
                foreach (MethodInfo m in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && counts.Add(m.GetParameters().Length))
                        list.Add(m);
            return methodCache[key] = list.ToArray();
        }

        static MethodInfo Pick(MethodInfo[] ms, object value, bool hasValue)
        {
            foreach (MethodInfo m in ms)
            {
                ParameterInfo[] ps = m.GetParameters();
                if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
            }
            foreach (MethodInfo m in ms) if (m.GetParameters().Length == 0) return m;
            return null;
        }

        internal static bool HasMethod(Component c, string name) { return Methods(c.GetType(), name).Length > 0; }

        // Calls a script method by name; exceptions are logged as Unity does and the loop goes on.
        internal static object CallByName(Component c, string name, object value, bool hasValue, bool logMissing)
        {
            MethodInfo m = Pick(Methods(c.GetType(), name), value, hasValue);
            if (m == null)
            {
                if (logMissing) Debug.LogError("Method '" + name + "' not found on " + c.GetType().Name);
                return null;
            }
            return Invoke(c, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
        }

        internal static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Report(e, target.GetType().Name + "." + m.Name); return null; }
        }

        internal static void Report(Exception e, string where)
        {
            PlayerLoop.Exceptions.Add(e);
            Console.Error.WriteLine("Exception in " + where + ": " + e);
        }

        static void Message(MonoBehaviour b, string name, object arg = null, bool hasArg = false)
        {
            MethodInfo[] ms = Methods(b.GetType(), name);
            if (ms.Length == 0) return;
            MethodInfo m = Pick(ms, arg, hasArg);
            if (m == null) return;
            object r = Invoke(b, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            if (r is IEnumerator && (name == "Start" || name == "OnLevelWasLoaded")) StartCoroutine(b, (IEnumerator)r, null);
        }

        internal static void SendMessage(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
        {
            bool found = false;
            if (g.activeInHierarchy)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour && !c.destroyed && HasMethod(c, name)) { found = true; CallByName(c, name, value, hasValue, false); }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static void BroadcastMessage(GameObject g, string name, object value, bool hasValue, SendMessageOptions options)
        {
            // The options argument is ignored here: every object in the tree is sent the message
            // with DontRequireReceiver. Unity's BroadcastMessage, given RequireReceiver, logs an
            // error when no component in the hierarchy receives the message.
            SendMessage(g, name, value, hasValue, SendMessageOptions.DontRequireReceiver);
            foreach (Transform t in g.tr.children.ToArray()) BroadcastMessage(t.go, name, value, hasValue, SendMessageOptions.DontRequireReceiver);
        }

        // ---------- components and activation ----------
        // The chain of components the stand-in wired, from the first (a scene's or prefab's script) down to this one.
        internal sealed class Wiring { internal Component component; internal Wiring up; }

        // depth 0: the stand-in wires the component's unset Object-typed fields; -1: the code's AddComponent, nothing wired.
        internal static Component AddComponent(GameObject g, Type t, int depth) { return AddComponent(g, t, depth >= 0, null, null); }

        internal static Component AddComponent(GameObject g, Type t, bool wire, Wiring up, ICollection<string> keepUnwired)
        {
            if (!typeof(Component).IsAssignableFrom(t) || t.IsAbstract) { Debug.LogError("AddComponent: " + t + " is not a component"); return null; }
            if (t == typeof(Transform)) return g.tr;
            foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.type != null && g.GetComponent(rc.type) == null) AddComponent(g, rc.type, wire, up, null);
            Component c = (Component)Activator.CreateInstance(t, true);
            c.go = g;
            g.components.Add(c);
            // With wiring on, unset Object-typed serialized fields get placeholders, or a
            // component already on the chain. Unity's AddComponent creates no referenced objects:
            // such fields stay null.
            List<GameObject> wired = InitFields(c, wire ? new Wiring { component = c, up = up } : null, keepUnwired);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && !g.isAsset)
            {
                Track(b);
                if (g.activeInHierarchy) Activate(b);
            }
            // the wired placeholders wake after the script that holds them
            // (unless that script has set one active or inactive itself)
            WakeWiredLater(wired);
            return c;
        }

        internal static void WakeWiredLater(List<GameObject> wired)
        {
            if (loading) deferred.Add(() => WakeWired(wired));
            else WakeWired(wired);
        }

        internal static void WakeWired(List<GameObject> wired)
        {
            foreach (GameObject w in wired) if (w.wakePending) { w.wakePending = false; w.SetActive(true); }
        }

        static void Activate(MonoBehaviour b)
        {
            if (loading)
            {
                if (deferredWake.Add(b)) deferred.Add(() => { if (!b.destroyed && b.go.activeInHierarchy) Activate(b); });
                return;
            }
            if (!b.awoken) { b.awoken = true; Message(b, "Awake"); }
            if (b.enabledField && !b.destroyed && b.go.activeInHierarchy) Message(b, "OnEnable");
        }

        internal static void EnabledChanged(Behaviour beh)
        {
            MonoBehaviour b = beh as MonoBehaviour;
            if (b == null || b.go == null || b.go.isAsset || !b.go.activeInHierarchy || !b.awoken) return;
            Message(b, b.enabledField ? "OnEnable" : "OnDisable");
        }

        // Called after activeSelf or the parent changed; sends Awake/OnEnable or OnDisable down the hierarchy.
        internal static void ActiveChanged(GameObject g, bool was)
        {
            if (g.isAsset || g.destroyed) return;
            bool now = g.activeInHierarchy;
            if (now == was) return;
            Propagate(g, now);
        }

        static void Propagate(GameObject g, bool now)
        {
            foreach (Component c in g.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.destroyed || g.activeInHierarchy != now) continue;
                if (now) Activate(b);
                else
                {
                    if (b.awoken && b.enabledField) Message(b, "OnDisable");
                    StopCoroutines(b, null);
                }
            }
            foreach (Transform t in g.tr.children.ToArray())
                if (t.go.activeSelfField && !t.destroyed) Propagate(t.go, now);
        }

        // Public or [SerializeField] fields: null strings, arrays and lists become empty as Unity's serializer leaves them;
        // for components the stand-in creates (depth >= 0), fields of an Object type get a blank placeholder of that type.
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] SerializedFields(Type t)
        {
            FieldInfo[] r;
            if (fieldCache.TryGetValue(t, out r)) return r;
            List<FieldInfo> list = new List<FieldInfo>();
            for (Type b = t; b != null && b != typeof(MonoBehaviour) && b != typeof(Object); b = b.BaseType)
                foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && b.Assembly != typeof(Object).Assembly
                        && Serialized(f.FieldType))
                        list.Add(f);
            return fieldCache[t] = list.ToArray();
        }

        static bool Serialized(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && SerializedElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return SerializedElement(t.GetGenericArguments()[0]);
            return SerializedElement(t);
        }
        static bool SerializedElement(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Object).Assembly)
                || (!t.IsGenericType && !t.IsArray && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false));
        }

        // With a chain (wired by the stand-in), an unset Object-typed field gets a blank placeholder of its type, whose own
        // fields are wired in turn; a component type already on the chain is not made again: the field references that one.
        static List<GameObject> InitFields(Component c, Wiring chain, ICollection<string> keepUnwired)
        {
            List<GameObject> wired = new List<GameObject>();
            foreach (FieldInfo f in SerializedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type ft = f.FieldType;
                object v = null;
                if (ft == typeof(string)) v = "";
                else if (ft.IsArray && ft.GetArrayRank() == 1) v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(ft);
                else if (chain != null && typeof(Object).IsAssignableFrom(ft) && !f.IsDefined(typeof(HideInInspector), false)
                    && (keepUnwired == null || !keepUnwired.Contains(f.Name)))
                {
                    for (Wiring w = chain; w != null && v == null; w = w.up) if (w.component.GetType() == ft) v = w.component;
                    if (v == null) v = Placeholder(ft, f.Name, c.go, chain);
                    if (v is GameObject) wired.Add((GameObject)v); else if (v is Component && ((Component)v).go.wakePending) wired.Add(((Component)v).go);
                }
                else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute), false) && ft.GetConstructor(Type.EmptyTypes) != null && !ft.IsAbstract)
                    v = Activator.CreateInstance(ft);
                if (v != null) f.SetValue(c, v);
            }
            return wired;
        }

        // A blank placeholder stands for an object of a scene or prefab: asked for a script, it holds it, as that object did.
        internal static Component Reveal(GameObject g, Type t)
        {
            // Unity's GetComponent never adds a component. Here a blank placeholder, asked for a
            // concrete component type, gets a new one through AddComponent with wiring on. So the
            // lookup can create objects, send Awake/OnEnable and wire further placeholders.
            if (!g.blank || g.destroyed || t == null || t.IsAbstract || !typeof(Component).IsAssignableFrom(t)) return null;
            return AddComponent(g, t, 0);
        }

        // A blank object of type t: GameObjects and components stand under the owner (as a wired child of a scene would);
        // a component's object is made inactive here and activated by the caller once the owner is awake.
        internal static Object Placeholder(Type t, string name, GameObject owner, Wiring up)
        {
            bool isGo = t == typeof(GameObject) || t == typeof(Object);
            if (isGo || typeof(Component).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                GameObject g = new GameObject(name, owner != null && owner.isAsset);
                g.blank = true;
                g.activeSelfField = owner == null || isGo;
                g.wakePending = owner != null && !isGo;
                if (owner != null) g.tr.parent = owner.tr;
                return isGo ? g : AddComponent(g, t, true, up, null);
            }
            if (t.IsAbstract || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            Object o = (Object)Activator.CreateInstance(t, true);
            o.name = name;
            return o;
        }

        // ---------- finding ----------
        internal static List<Object> FindObjects(Type type)
        {
            List<Object> r = new List<Object>();
            foreach (GameObject g in sceneObjects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) r.Add(g);
                foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) r.Add(c);
            }
            return r;
        }

        internal static GameObject FindGameObject(string name)
        {
            if (name == null) return null;
            string path = name.TrimStart('/');
            string first = path.Split('/')[0];
            foreach (GameObject g in sceneObjects.ToArray())
            {
                if (g.destroyed || !g.activeInHierarchy) continue;
                if (path.Contains('/'))
                {
                    if (g.tr.parentField != null || g.name != first) continue;
                    Transform t = g.tr.Find(path.Substring(first.Length + 1), false);
                    if (t != null && t.go.activeInHierarchy) return t.go;
                }
                else if (g.name == name) return g;
            }
            return null;
        }

        // A script that the object or one of its active children holds; only when none does, a blank object reveals it as its
        // own - but not a root of the scene (a scene root or a new instance, searched as transform.root), which holds only
        // what it and its children hold.
        internal static Component ComponentInChildren(GameObject g, Type type)
        {
            if (!g.activeInHierarchy && !g.isAsset) return null;
            return HeldInChildren(g, type) ?? (g.tr.parentField != null || g.isAsset ? g.GetComponent(type) : null);
        }

        static Component HeldInChildren(GameObject g, Type type)
        {
            foreach (Component c in g.components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            foreach (Transform t in g.tr.children)
            {
                if (!t.go.activeSelfField || t.destroyed) continue;
                Component c = HeldInChildren(t.go, type);
                if (c != null) return c;
            }
            return null;
        }

        internal static void ComponentsInChildren(GameObject g, Type type, bool includeInactive, Action<Component> add)
        {
            if (!includeInactive && !g.activeInHierarchy && !g.isAsset) return;
            foreach (Component c in g.GetComponents(type)) add(c);
            foreach (Transform t in g.tr.children.ToArray())
                if (!t.destroyed && (includeInactive || t.go.activeSelfField)) ComponentsInChildren(t.go, type, includeInactive, add);
        }

        static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
        internal static Type FindType(string name)
        {
            Type t;
            if (typeCache.TryGetValue(name, out t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                try
                {
                    t = a.GetTypes().FirstOrDefault(x => (x.Name == name || x.FullName == name) && typeof(Component).IsAssignableFrom(x));
                }
                catch (ReflectionTypeLoadException) { }
                if (t != null) break;
            }
            return typeCache[name] = t;
        }

        // ---------- destruction ----------
        internal static void QueueDestroy(Object o) { if (!destroyQueue.Contains(o)) destroyQueue.Add(o); }

        internal static void FlushDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                Object[] batch = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object o in batch) if (o) DestroyNow(o);
            }
            if (anyDestroyed)
            {
                anyDestroyed = false;
                behaviours.RemoveAll(b => b.destroyed);
                foreach (List<MonoBehaviour> r in receivers.Values) r.RemoveAll(b => b.destroyed);
            }
        }

        internal static void DestroyNow(Object o)
        {
            GameObject g = o as GameObject;
            Component c = o as Component;
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (g != null)
            {
                Transform p = g.tr.parentField;
                if (p != null) { p.children.Remove(g.tr); g.tr.parentField = null; }
                DestroyTree(g, p == null || p.go.activeInHierarchy);
            }
            else if (c != null)
            {
                DestroyComponent(c);
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g, bool parentActive)
        {
            bool active = parentActive && g.activeSelfField && !g.isAsset;
            foreach (Transform t in g.tr.children.ToArray()) DestroyTree(t.go, active);
            foreach (Component c in g.components.ToArray())
            {
                if (c is MonoBehaviour b && active && b.awoken && b.enabledField && !b.destroyed) Message(b, "OnDisable");
            }
            foreach (Component c in g.components.ToArray()) if (!(c is Transform)) DestroyComponent(c, false);
            g.tr.destroyed = true;
            g.destroyed = true;
            sceneObjects.Remove(g);
        }

        static void DestroyComponent(Component c, bool sendDisable = true)
        {
            if (c.destroyed) return;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null)
            {
                if (sendDisable && b.awoken && b.enabledField && b.go.activeInHierarchy) Message(b, "OnDisable");
                if (b.awoken) Message(b, "OnDestroy");
                StopCoroutines(b, null);
                CancelInvoke(b, null);
                anyDestroyed = true;
            }
            c.destroyed = true;
        }

        // ---------- cloning ----------
        internal static Object Clone(Object original, Action<Transform> place)
        {
            // A null or destroyed original only logs an error and returns null in this stub.
            // Unity's Instantiate throws an ArgumentException with this message instead.
            if (!original) { Debug.LogError("The Object you want to instantiate is null."); return null; }
            GameObject src = original as GameObject ?? (original is Component ? ((Component)original).go : null);
            if (src == null)
            {
                Object copy = original.MemberwiseCopy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            // A copy that, while it wakes, makes a copy of itself again would never end (in Unity neither): the
            // stand-in cuts it with an error (a wired placeholder of a script that instantiates the prefab, most often).
            if (cloning.Contains(src))
            {
                Report(new InvalidOperationException("'" + src.name + "' is instantiated again while a copy of it wakes; cut"), "Instantiate");
                return null;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneTree(src, null, map);
            root.name = src.name + "(Clone)";
            root.tr.localPosition = src.tr.position;
            root.tr.localRotation = src.tr.rotation;
            root.tr.localScale = src.tr.localScale;
            if (place != null) place(root.tr);
            foreach (KeyValuePair<Object, Object> kv in map)
                if (kv.Value is Component && !(kv.Value is Transform)) CopyFields((Component)kv.Key, (Component)kv.Value, map);
            cloning.Add(src);
            try { Wake(root); }
            finally { cloning.Remove(src); }
            return map[original];
        }

        static readonly List<GameObject> cloning = new List<GameObject>();

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(src.name, false);
            g.blank = src.blank;
            g.activeSelfField = src.activeSelfField;
            g.layer = src.layer;
            g.tag = src.tag;
            map[src] = g;
            map[src.tr] = g.tr;
            if (parent != null)
            {
                g.tr.parentField = parent.tr;
                parent.tr.children.Add(g.tr);
                g.tr.localPosition = src.tr.localPosition; g.tr.localRotation = src.tr.localRotation; g.tr.localScale = src.tr.localScale;
            }
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                if (c is Behaviour) ((Behaviour)n).enabledField = ((Behaviour)c).enabledField;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform t in src.tr.children) if (!t.destroyed) CloneTree(t.go, g, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from.GetType().Assembly == typeof(Object).Assembly)
            {
                // the stand-in's own components keep their values in private fields: copy them all
                for (Type b = from.GetType(); b != typeof(Component); b = b.BaseType)
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.DeclaringType != typeof(Behaviour)) f.SetValue(to, f.GetValue(from));
                return;
            }
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                // Only UnityEngine.Object references, including array and list elements, are
                // remapped to their copies. Any other value, such as a [Serializable] class
                // instance or an element of one in a copied array or list, is assigned as the same
                // reference. The clone therefore shares it with the original. Unity's Instantiate
                // serializes such values inline and gives the copy its own instances.
                object v = f.GetValue(from);
                Object o = v as Object;
                Object m;
                if (o != null && map.TryGetValue(o, out m)) v = m;
                else if (v is Array a && a.Rank == 1)
                {
                    Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) { object e = a.GetValue(i); n.SetValue(e is Object && map.TryGetValue((Object)e, out m) ? m : e, i); }
                    v = n;
                }
                else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {
                    IList n = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object e in l) n.Add(e is Object && map.TryGetValue((Object)e, out m) ? m : e);
                    v = n;
                }
                f.SetValue(to, v);
            }
        }

        static void Wake(GameObject root)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            ComponentsInChildren(root, typeof(MonoBehaviour), true, c => list.Add((MonoBehaviour)c));
            foreach (MonoBehaviour b in list) Track(b);
            foreach (MonoBehaviour b in list) if (!b.destroyed && b.go.activeInHierarchy) Activate(b);
        }

        // ---------- the frame ----------
        static void Track(MonoBehaviour b)
        {
            behaviours.Add(b);
            unstarted.Add(b);
            foreach (KeyValuePair<string, List<MonoBehaviour>> r in receivers) if (Methods(b.GetType(), r.Key).Length > 0) r.Value.Add(b);
        }

        static void Each(string message, Func<MonoBehaviour, bool> when)
        {
            foreach (MonoBehaviour b in receivers[message].ToArray())
                if (!b.destroyed && b.enabledField && b.go.activeInHierarchy && when(b)) Message(b, message);
        }

        internal static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour b in unstarted.ToArray())
                {
                    // As in Unity, a behaviour destroyed before its Start (Destroy waits for the frame's end) is not started
                    if (b.started || b.destroyed || destroyQueue.Contains(b) || destroyQueue.Contains(b.go) || !b.enabledField || !b.go.activeInHierarchy) continue;
                    b.started = true; any = true;
                    Message(b, "Start");
                }
                if (!any) break;
            }
            unstarted.RemoveAll(b => b.started || b.destroyed);
        }

        internal static void FixedUpdate() { Each("FixedUpdate", b => b.started); ResumeCoroutines(Wait.FixedUpdate); }
        internal static void Update() { Each("Update", b => b.started); }
        internal static void LateUpdate() { Each("LateUpdate", b => b.started); }
        internal static void SendToAll(string message, object arg)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.destroyed && b.go.activeInHierarchy) Message(b, message, arg, true);
        }

        internal static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e) || Time.time + 1E-04f < e.due) continue;
                if (!e.owner) { invokes.Remove(e); continue; }
                if (e.rate < 0f) invokes.Remove(e);
                else e.due = e.rate > 0f ? e.due + e.rate : Time.time;
                CallByName(e.owner, e.name, null, false, true);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string name) { invokes.RemoveAll(e => e.owner == (object)owner && (name == null || e.name == name)); }
        internal static bool IsInvoking(MonoBehaviour owner, string name) { return invokes.Exists(e => e.owner == (object)owner && e.name == name); }

        // ---------- coroutines ----------
        internal enum Wait { None, Frame, Seconds, FixedUpdate, EndOfFrame, Async, Routine }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (routine == null) return null;
            if (owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, name = name };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string name)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner == (object)owner && (name == null || co.name == name)) Finish(co);
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine w in coroutines.ToArray())
                if (w.wait == Wait.Routine && w.waitObject == co) { if (w.owner) Step(w); else Finish(w); }
        }

        static void Step(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e, "coroutine of " + co.owner.GetType().Name); Finish(co); return; }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                co.setFrame = Time.frameCount;
                co.waitObject = y;
                if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
                if (y is WaitForSeconds) { co.wait = Wait.Seconds; co.until = Time.time + ((WaitForSeconds)y).seconds; }
                else if (y is WaitForFixedUpdate) co.wait = Wait.FixedUpdate;
                else if (y is WaitForEndOfFrame) co.wait = Wait.EndOfFrame;
                else if (y is AsyncOperation) co.wait = Wait.Async;
                else if (y is Coroutine) { co.wait = Wait.Routine; if (((Coroutine)y).done) continue; }
                else co.wait = Wait.Frame;
                return;
            }
        }

        internal static void ResumeCoroutines(Wait kind)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner) { Finish(co); continue; }
                bool go = false;
                switch (co.wait)
                {
                    case Wait.Frame: go = kind == Wait.Frame && Time.frameCount > co.setFrame; break;
                    case Wait.Seconds: go = kind == Wait.Frame && Time.frameCount > co.setFrame && Time.time + 1E-04f >= co.until; break;
                    case Wait.Async: go = kind == Wait.Frame && ((AsyncOperation)co.waitObject).isDoneField; break;
                    case Wait.FixedUpdate: go = kind == Wait.FixedUpdate; break;
                    case Wait.EndOfFrame: go = kind == Wait.EndOfFrame; break;
                    case Wait.Routine: go = ((Coroutine)co.waitObject).done; break;
                }
                if (go) Step(co);
            }
        }
    }
}

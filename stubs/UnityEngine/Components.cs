// Stands in for Unity's engine (UnityEngine): animation, audio, rendering, camera and physics components.
// They keep the values the scripts set and read; nothing is rendered, played or simulated; a raycast meets the colliders' bounds.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1, BasedOnClipBounds = 2, BasedOnUserBounds = 3 }

    public class AnimationClip : Object { }

    public sealed class AnimationState : TrackedReference
    {
        // No clip data is loaded: every state is taken to be one second long.
        internal const float DefaultLength = 1f;
        public string name;
        internal bool playing;
        float baseTime, playStart;
        public bool enabled { get; set; }
        public float length { get { return DefaultLength; } }
        public float speed { get; set; } = 1f;
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time
        {
            get { return playing ? baseTime + (Time.time - playStart) * speed : baseTime; }
            set { baseTime = value; playStart = Time.time; }
        }
        internal void Play() { playing = true; enabled = true; weight = 1f; baseTime = 0f; playStart = Time.time; }
        internal bool IsPlaying
        {
            get { return playing && (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever || time < length); }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        WrapMode mode;
        public AnimationClip clip { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public WrapMode wrapMode { get { return mode; } set { mode = value; foreach (AnimationState s in states.Values) s.wrapMode = value; } }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                if (name == null) return null;
                // Any name gets a state, made on first use, so Play returns true for a name with
                // no clip. Unity's indexer returns null for such a name, and Play returns false.
                if (!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name, wrapMode = mode };
                return s;
            }
        }

        public bool Play() { return clip != null && Play(clip.name); }
        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in states.Values) o.playing = false;
            s.Play();
            return true;
        }
        /// <summary>
        /// This plays at once with no blend, whereas Unity fades the other states out over
        /// fadeLength (0.3 seconds by default).
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public bool IsPlaying(string name) { AnimationState s; return name != null && states.TryGetValue(name, out s) && s.IsPlaying; }
        public bool isPlaying { get { foreach (AnimationState s in states.Values) if (s.IsPlaying) return true; return false; } }
        public void Stop() { foreach (AnimationState s in states.Values) { s.playing = false; s.time = 0f; } }
        /// <summary>
        /// This does nothing here; Unity applies the current states' poses to the object at once.
        /// </summary>
        public void Sample() { }
        public IEnumerator GetEnumerator() { return new List<AnimationState>(states.Values).GetEnumerator(); }
    }

    public class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
        public void Stop() { }
    }

    public class Renderer : Component
    {
        Material[] mats;
        public bool enabled { get; set; } = true;
        public Material material
        {
            // material and sharedMaterial give the same object here. In Unity, reading material
            // first makes a copy for this renderer, so changes to it leave other renderers that
            // share the material untouched.
            get { if (mats == null || mats.Length == 0) mats = new[] { new Material() }; return mats[0]; }
            set { if (mats == null || mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials
        {
            get { if (mats == null) mats = new[] { new Material() }; return (Material[])mats.Clone(); }
            set { mats = value == null ? null : (Material[])value.Clone(); }
        }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones { get; set; } = new Transform[0];
        public bool updateWhenOffscreen { get; set; }
    }

    public sealed class Mesh : Object
    {
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector3[] vertices { get; set; } = new Vector3[0];
    }
    public sealed class MeshFilter : Component
    {
        Mesh m;
        public Mesh mesh { get { return m ?? (m = new Mesh()); } set { m = value; } }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; }
    }

    public sealed class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;
        public void Play() { }
        public void Stop() { }
        public void Clear() { }
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        internal float orthographicSize = 5f;
        static readonly List<Camera> made = new List<Camera>();
        Camera() { made.Add(this); }
        public static Camera main
        {
            get
            {
                // the cameras made, not a walk of the whole scene: the code asks for the main camera every frame
                made.RemoveAll(c => c.destroyed);
                foreach (Camera c in made)
                    if (!c.go.isAsset && c.go.activeInHierarchy && c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public float farClipPlane { get; set; } = 1000f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
        public RenderTexture targetTexture { get; set; }
        public Rect pixelRect
        {
            // This is always the whole screen or the target texture; Unity also scales pixelRect
            // by the camera's viewport rect.
            get { return targetTexture != null ? new Rect(0f, 0f, targetTexture.width, targetTexture.height) : new Rect(0f, 0f, Screen.width, Screen.height); }
        }
        public void ResetAspect() { }

        float HalfHeight(float depth) { return orthographic ? orthographicSize : depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Rect r = pixelRect;
            float hh = HalfHeight(l.z), hw = hh * r.width / r.height;
            if (hh == 0f) return new Vector3(r.width * 0.5f, r.height * 0.5f, l.z);
            return new Vector3((l.x / hw * 0.5f + 0.5f) * r.width, (l.y / hh * 0.5f + 0.5f) * r.height, l.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Rect r = pixelRect;
            float hh = HalfHeight(position.z), hw = hh * r.width / r.height;
            Vector3 l = new Vector3((position.x / r.width - 0.5f) * 2f * hw, (position.y / r.height - 0.5f) * 2f * hh, position.z);
            return transform.rotation * l + transform.position;
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Rect r = pixelRect;
            return ScreenToWorldPoint(new Vector3(position.x * r.width, position.y * r.height, position.z));
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 a = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 b = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1f));
            return new Ray(a, b - a);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal virtual Vector3 Size { get { return Vector3.zero; } }
        internal virtual Vector3 Center { get { return Vector3.zero; } }
        /// <summary>
        /// Only position and scale are applied, so a rotated collider keeps its unrotated extents.
        /// Unity's bounds enclose the rotated shape.
        /// </summary>
        public Bounds bounds { get { return new Bounds(transform.TransformPoint(Center), Vector3.Scale(Size, transform.lossyScale)); } }
    }
    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override Vector3 Size { get { return size; } }
        internal override Vector3 Center { get { return center; } }
    }
    public sealed class CapsuleCollider : Collider
    {
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        internal override Vector3 Size { get { return new Vector3(radius * 2f, height, radius * 2f); } }
    }

    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    // Moves without collisions: there is no level geometry to hit.
    public sealed class CharacterController : Collider
    {
        public Vector3 center { get; set; }
        public float height { get; set; } = 2f;
        public float radius { get; set; } = 0.5f;
        public float slopeLimit { get; set; } = 45f;
        /// <summary>
        /// This is always false here; Unity reports true when the last Move ended touching ground
        /// below.
        /// </summary>
        public bool isGrounded { get { return false; } }
        public CollisionFlags Move(Vector3 motion) { transform.position = transform.position + motion; return CollisionFlags.None; }
        internal override Vector3 Size { get { return new Vector3(radius * 2f, height, radius * 2f); } }
        internal override Vector3 Center { get { return center; } }
    }

    public sealed class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
    }

    public static class Physics
    {
        // The colliders the ray meets within distance, nearest first: those on, of active objects outside the "Ignore
        // Raycast" layer, each taken as its bounds (an upright box; no mesh shapes here).
        public static RaycastHit[] RaycastAll(Ray ray, float distance)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (Object o in Engine.FindObjects(typeof(Collider)))
            {
                Collider c = (Collider)o;
                float d;
                if (c.enabled && c.gameObject.layer != 2 && c.Size != Vector3.zero && Meets(ray, c.bounds, out d) && d <= distance)
                    hits.Add(new RaycastHit { m_point = ray.origin + ray.direction * d, m_distance = d, m_transform = c.transform });
            }
            // Hits are sorted nearest first here; Unity returns RaycastAll's hits in no set order.
            hits.Sort((a, b) => a.m_distance.CompareTo(b.m_distance));
            return hits.ToArray();
        }

        // Where the ray enters the box (0 when it starts inside), by the slabs of its three axes.
        static bool Meets(Ray ray, Bounds b, out float enter)
        {
            float near = 0f, far = float.MaxValue;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] center = { b.center.x, b.center.y, b.center.z }, size = { b.size.x, b.size.y, b.size.z };
            for (int i = 0; i < 3; i++)
            {
                float o = origin[i], dir = direction[i], half = Mathf.Abs(size[i]) * 0.5f;
                float lo = center[i] - half, hi = center[i] + half;
                if (Mathf.Abs(dir) < 1e-6f)
                {
                    if (o < lo || o > hi) { enter = 0f; return false; }
                    continue;
                }
                float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            // A ray that starts inside a box hits it at distance 0 here. Unity's raycasts do not
            // detect colliders that contain the ray's origin.
            enter = near;
            return near <= far;
        }
    }
}

// Stands in for the trigger part of Unity's physics step: after each fixed update, two enabled colliders of active
// objects whose bounds overlap, one of them a trigger and one of them with a Rigidbody on its object or a parent,
// get OnTriggerEnter(the other collider) on both objects when they begin to overlap and OnTriggerExit when they end.
// There is no level geometry, no collision response and no OnTriggerStay.
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Triggers
    {
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        static bool Live(Collider c)
        {
            return c && c.enabled && !c.destroyed && c.gameObject.activeInHierarchy;
        }

        static bool HasBody(Collider c)
        {
            for (Transform t = c.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<Rigidbody>() != null) return true;
            return false;
        }

        static bool Overlap(Bounds a, Bounds b)
        {
            Vector3 d = a.center - b.center;
            return 2f * Mathf.Abs(d.x) <= Mathf.Abs(a.size.x) + Mathf.Abs(b.size.x) && 2f * Mathf.Abs(d.y) <= Mathf.Abs(a.size.y) + Mathf.Abs(b.size.y) && 2f * Mathf.Abs(d.z) <= Mathf.Abs(a.size.z) + Mathf.Abs(b.size.z);
        }

        internal static void Step()
        {
            List<Collider> colliders = new List<Collider>();
            foreach (GameObject g in Engine.sceneObjects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component k in g.components)
                        if (k is Collider c && Live(c) && !(c is CharacterController)) colliders.Add(c);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            bool[] body = colliders.ConvertAll(HasBody).ToArray();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!(body[i] || body[j]) || !(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (Overlap(a.bounds, b.bounds)) now.Add((a, b));
                }
            foreach ((Collider, Collider) p in now)
                if (!touching.Contains(p) && !touching.Contains((p.Item2, p.Item1)))
                {
                    p.Item1.gameObject.SendMessage("OnTriggerEnter", p.Item2, SendMessageOptions.DontRequireReceiver);
                    if (Live(p.Item2)) p.Item2.gameObject.SendMessage("OnTriggerEnter", p.Item1, SendMessageOptions.DontRequireReceiver);
                }
            foreach ((Collider, Collider) p in touching)
                if (!now.Contains(p))
                {
                    if (p.Item1) p.Item1.gameObject.SendMessage("OnTriggerExit", p.Item2, SendMessageOptions.DontRequireReceiver);
                    if (p.Item2) p.Item2.gameObject.SendMessage("OnTriggerExit", p.Item1, SendMessageOptions.DontRequireReceiver);
                }
            touching.Clear();
            touching.UnionWith(now);
        }
    }
}

// Stand-in for the Unity player loop (not Unity's code): keeps the scene's objects, wakes and
// starts behaviours, runs Update and coroutines each frame, destroys at the end of the frame,
// loads scenes by the builders the host registers, and clones hierarchies for Instantiate.
// Host members: SceneManager.AddScene, Resources.Add, UnityEvent.AddPersistentListener, Objects, Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator root;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int frame;
            public float until;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> pending = new List<MonoBehaviour>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        internal static string sceneToLoad;
        static int building, frameCount;

        /// <summary>Host: the objects of the loaded scenes.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects; } }

        /// <summary>Host: runs one frame at the fixed step of 1/30 s.</summary>
        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            AwakePending();
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList();
            foreach (var b in behaviours.Where(b => !b.started && Runs(b)))
            {
                b.started = true;
                var routine = Call(b, "Start") as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            foreach (var b in behaviours.Where(b => b.started && Runs(b))) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (routines.Contains(r) && r.frame < frameCount && r.until <= Time.time && !Step(r)) routines.Remove(r);
            }
            foreach (var op in loading.ToList())
            {
                op.progress = 0.9f;
                if (op.allowSceneActivation)
                {
                    loading.Remove(op);
                    sceneToLoad = op.scene;
                }
            }
            foreach (var go in doomed.ToList()) Kill(go);
            doomed.Clear();
            if (sceneToLoad != null)
            {
                var scene = sceneToLoad;
                sceneToLoad = null;
                foreach (var go in objects.Where(o => !Kept(o)).ToList()) Kill(go);
                building++;
                scenes[scene]();
                building--;
                AwakePending();
            }
        }

        static bool Runs(Behaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

        static bool Kept(GameObject go) { return go.kept || (go.transform.parent != null && Kept(go.transform.parent.gameObject)); }

        internal static object Call(MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
        }

        internal static void SendToAll(string method, params object[] args)
        {
            foreach (var b in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                Call(b, method, args);
        }

        internal static void AwakePending()
        {
            if (building > 0) return;
            foreach (var b in pending.ToList())
            {
                if (b.gameObject.asset || b.destroyed) pending.Remove(b);
                else if (b.gameObject.activeInHierarchy)
                {
                    pending.Remove(b);
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
            go.destroyed = true;
            objects.Remove(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (var b in go.components.OfType<MonoBehaviour>())
            {
                b.destroyed = true;
                routines.RemoveAll(r => r.owner == b);
                // Unity calls OnDisable on an enabled behaviour before OnDestroy. Kill calls only
                // OnDestroy.
                if (b.awoken) Call(b, "OnDestroy");
            }
        }

        internal static void MakeAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            foreach (var child in go.transform.children) MakeAsset(child.gameObject);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator root)
        {
            var r = new Routine { owner = owner, root = root };
            r.stack.Push(root);
            routines.Add(r);
            if (!Step(r)) routines.Remove(r);
        }

        /// <summary>Runs a coroutine to its next wait; false once it has ended.</summary>
        static bool Step(Routine r)
        {
            while (r.stack.Count > 0)
            {
                var top = r.stack.Peek();
                if (!top.MoveNext())
                {
                    r.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator)
                {
                    r.stack.Push((IEnumerator)top.Current);
                    continue;
                }
                var wait = top.Current as WaitForSeconds;
                r.frame = frameCount;
                r.until = wait == null ? 0f : Time.time + wait.seconds;
                return true;
            }
            return false;
        }

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<object, object>();
            building++;
            var copy = CloneTree(source, map);
            foreach (var pair in map.Where(p => p.Key is Component).ToList()) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent, false);
            else copy.transform.position = source.transform.position;
            building--;
            AwakePending();
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children) CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        /// <summary>Copies public fields as Unity serialises them, pointing references into the clone.</summary>
        static void CopyFields(object source, object copy, Dictionary<object, object> map)
        {
            // Unlike Unity, this copies only public fields, and by reference. A private
            // [SerializeField] field stays at its default in the clone, and a public List or array
            // is shared with the original, where Unity would give the clone its own copy.
            foreach (var f in source.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly))
            {
                var value = f.GetValue(source);
                object mapped;
                if (value is UnityEvent) value = ((UnityEvent)value).CloneFor(map);
                else if (value is Object && map.TryGetValue(value, out mapped)) value = mapped;
                f.SetValue(copy, value);
            }
        }
    }
}

// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour, with only the members the game's scripts call. Not Unity's code; see Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static T Instantiate<T>(T original) where T : Object { return Engine.Clone(original, null); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Engine.Clone(original, parent); }

        /// <summary>
        /// Destroy casts its argument to GameObject, so passing a component throws
        /// InvalidCastException here, whereas Unity's Destroy also accepts a component and removes
        /// just that component.
        /// </summary>
        public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

        /// <summary>
        /// The same cast means a component throws here, while Unity's DontDestroyOnLoad given a
        /// component keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj) { ((GameObject)obj).kept = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, kept, asset;

        public GameObject(string name = "GameObject", params Type[] types)
        {
            this.name = name;
            Add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(type);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Engine.AwakePending();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) { return Add((Component)Activator.CreateInstance(type)); }

        Component Add(Component component)
        {
            component.owner = this;
            components.Add(component);
            if (component is MonoBehaviour) Engine.pending.Add((MonoBehaviour)component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

        /// <summary>
        /// A tag that no object carries gives an empty array in this stub, unlike Unity, which
        /// throws when the tag is not defined in the project.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray(); }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.routines.RemoveAll(r => r.root == routine); }
    }
}

// Stand-in for Unity's UI widgets and UnityEvent (not Unity's code). Listeners wired in the scene
// are persistent: they stay through RemoveAllListeners and are called first, as in Unity.
// Host member: UnityEvent.AddPersistentListener.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityAction> runtime = new List<UnityAction>();

        public void AddPersistentListener(UnityAction call) { persistent.Add(call); }

        public void AddListener(UnityAction call) { runtime.Add(call); }

        public void RemoveListener(UnityAction call) { runtime.Remove(call); }

        public void RemoveAllListeners() { runtime.Clear(); }

        public void Invoke()
        {
            foreach (var call in persistent.Concat(runtime).ToList()) call();
        }

        /// <summary>A copy with the persistent listeners only, retargeted at cloned objects.</summary>
        internal UnityEvent CloneFor(Dictionary<object, object> map)
        {
            var copy = new UnityEvent();
            foreach (var call in persistent)
            {
                object target;
                copy.persistent.Add(call.Target != null && map.TryGetValue(call.Target, out target)
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method) : call);
            }
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

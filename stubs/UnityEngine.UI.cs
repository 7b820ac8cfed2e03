// Stand-in for Unity's UI (namespaces UnityEngine.UI and UnityEngine.Events): the members of Text,
// Image, Button and UnityEvent that this client calls. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> mCalls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            mCalls.Add(call);
        }

        /// <summary>
        /// Removes every time the listener was added.
        /// </summary>
        public void RemoveListener(UnityAction call)
        {
            mCalls.RemoveAll(added => added == call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in mCalls.ToArray())
                call();
        }
    }
}

// Stand-in for the Unity engine (namespace UnityEngine): only the members this client calls, working
// as Unity does for those calls, and EngineHost, the part Unity itself plays (loading a scene's
// serialized fields, running frames, clicking). Simplified: a position adds up its parents'
// positions only (no parent rotation or scale), a Quaternion keeps its Euler angles, the
// lifecycle messages follow each object's own active state, and coroutines run until they end or
// are stopped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Object
    {
        public string name { get; set; }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> All = new List<GameObject>();
        private readonly List<Component> mComponents = new List<Component>();

        /// <summary>
        /// Of the component types Unity takes here, only RectTransform is used: it replaces the
        /// plain Transform, as it does for a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            activeSelf = true;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            mComponents.Add(transform);
            All.Add(this);
        }

        public bool activeSelf { get; private set; }
        public Transform transform { get; }
        public GameObject gameObject => this;

        public T GetComponent<T>()
        {
            foreach (Component component in mComponents)
            {
                if (component is T found)
                    return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            mComponents.Add(component);
            EngineHost.Starting.Add(component);
            EngineHost.Send(component, "Awake");
            if (activeSelf)
                EngineHost.Send(component, "OnEnable");
            return component;
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
                return;
            activeSelf = value;
            foreach (Component component in mComponents.ToArray())
            {
                if (component is Behaviour behaviour && behaviour.enabled)
                    EngineHost.Send(component, value ? "OnEnable" : "OnDisable");
            }
        }

        public static GameObject Find(string name)
        {
            return All.Find(go => go.activeSelf && go.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine up to its first yield now, the rest over the host's frames.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            if (coroutine.Step(EngineHost.Time))
                EngineHost.Coroutines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            EngineHost.Coroutines.Remove(routine);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class YieldInstruction
    {
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public class Coroutine : YieldInstruction
    {
        private readonly IEnumerator mRoutine;
        private float mResumeAt;

        internal Coroutine(IEnumerator routine)
        {
            mRoutine = routine;
        }

        /// <summary>
        /// Resumes the routine when its wait is over; false once it has ended.
        /// </summary>
        internal bool Step(float time)
        {
            if (time < mResumeAt)
                return true;
            if (!mRoutine.MoveNext())
                return false;
            mResumeAt = time + (mRoutine.Current is WaitForSeconds wait ? wait.Seconds : 0f);
            return true;
        }
    }

    public class Transform : Component
    {
        private Transform mParent;
        private readonly List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.position + localPosition; }
            set { localPosition = mParent == null ? value : value - mParent.position; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as in Unity.
        /// </summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 world = position;
                mParent?.mChildren.Remove(this);
                mParent = value;
                mParent?.mChildren.Add(this);
                position = world;
            }
        }

        public Transform Find(string name)
        {
            return mChildren.Find(child => child.gameObject.name == name);
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0f, 0f);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }

        public override string ToString() => eulerAngles.ToString();
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Audio is a device: this source only reports what it plays.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("[audio] plays " + clip.name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, Options);
        }
    }

    /// <summary>
    /// Loads an asset from the Resources folder beside the program, by its path without the
    /// file's extension; null when there is none.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            T asset = new T { name = Path.GetFileName(path) };
            if (asset is TextAsset textAsset)
                textAsset.text = File.ReadAllText(files[0]);
            return asset;
        }
    }

    /// <summary>
    /// What Unity itself does around the scripts: sets the serialized fields as a scene load does,
    /// advances a frame (pending Starts, coroutines, tweens) and clicks a button.
    /// </summary>
    public static class EngineHost
    {
        public const float FrameTime = 0.1f;
        internal static float Time;
        internal static readonly List<Component> Starting = new List<Component>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

        /// <summary>
        /// Starts a new scene: the objects of the last one are no longer found, started or run.
        /// </summary>
        public static void Reset()
        {
            GameObject.All.Clear();
            Starting.Clear();
            Coroutines.Clear();
            DG.Tweening.DOTween.Active.Clear();
        }

        /// <summary>
        /// Sets each field of the target named by a property of fields, private ones included.
        /// </summary>
        public static void Wire(Object target, object fields)
        {
            foreach (PropertyInfo property in fields.GetType().GetProperties())
            {
                FieldInfo field = target.GetType().GetField(property.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                field.SetValue(target, property.GetValue(fields));
            }
        }

        public static void Frame()
        {
            Time += FrameTime;
            foreach (Component component in Starting.ToArray())
            {
                if (component.gameObject.activeSelf && (!(component is Behaviour behaviour) || behaviour.enabled))
                {
                    Starting.Remove(component);
                    Send(component, "Start");
                }
            }
            foreach (Coroutine coroutine in Coroutines.ToArray())
            {
                if (Coroutines.Contains(coroutine) && !coroutine.Step(Time))
                    Coroutines.Remove(coroutine);
            }
            DG.Tweening.DOTween.Update(FrameTime);
        }

        /// <summary>
        /// A pointer click: an inactive object or a disabled button takes none.
        /// </summary>
        public static void Click(UI.Button button)
        {
            if (button.gameObject.activeSelf && button.enabled)
                button.onClick.Invoke();
        }

        internal static void Send(Component component, string message)
        {
            MethodInfo method = component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

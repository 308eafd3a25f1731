// A plain stand-in for the Unity engine, which is not on these machines: only what src/ calls, plus
// Engine, the host's part (scene, frame loop, serialized fields), so that the scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class SerializeField : Attribute { }
    public enum KeyCode { Space, Escape, Q }
    public struct Vector3 { }
    public struct Quaternion { }
    public class Transform { public Vector3 position; public Quaternion rotation; public Transform parent; }
    public class AudioClip { }
    public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Input
    {
        internal static KeyCode[] down = new KeyCode[0];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public class Object
    {
        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            var copy = new GameObject();
            copy.transform.parent = parent;
            // Copies are shallow MemberwiseClones of the components and always start active,
            // whereas Unity's Instantiate also carries over the source's active state and child
            // objects.
            foreach (Object c in original.components) Engine.Add(copy, (Component)c.MemberwiseClone());
            return copy;
        }
        public static void Destroy(GameObject obj)
        {
            foreach (var b in obj.components.OfType<MonoBehaviour>())
            {
                // Destruction here is immediate and touches only MonoBehaviours, while Unity
                // destroys the whole object after the current frame's Update loop.
                b.destroyed = true;
                Engine.behaviours.Remove(b);
                b.StopAllCoroutines();
            }
        }
        public static T FindObjectOfType<T>() => FindAnyObjectByType<T>();
        public static T FindAnyObjectByType<T>() => Engine.behaviours.OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public bool active = true;
        public Transform transform = new();
        internal readonly bool prefab;
        internal List<Component> components = new();
        public GameObject(bool prefab = false) { this.prefab = prefab; }
        public GameObject gameObject => this;
        public void SetActive(bool value) => active = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Engine.Add(this, new T());
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        public void Play() => Console.WriteLine($"(sound) plays a clip at volume {volume}");
    }

    public class MonoBehaviour : Component
    {
        internal bool started, destroyed;
        public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, routine = routine });
        public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
    }

    // The host's part. A GameObject(prefab: true) stays out of the scene: only Instantiate copies it.
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator routine; public float due; }
        internal static List<MonoBehaviour> behaviours = new();
        internal static List<Routine> routines = new();
        static float time;
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static void NewScene()
        {
            behaviours.Clear();
            routines.Clear();
            time = 0;
        }

        internal static Component Add(GameObject obj, Component c)
        {
            c.gameObject = obj;
            obj.components.Add(c);
            if (!obj.prefab && c is MonoBehaviour b) behaviours.Add(b);
            return c;
        }

        // Fills fields by name, private or not, as loading a scene does.
        public static void Fill(object target, params object[] namesAndValues)
        {
            for (int i = 0; i < namesAndValues.Length; i += 2)
                target.GetType().GetField((string)namesAndValues[i], Any).SetValue(target, namesAndValues[i + 1]);
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.routine.MoveNext()) return;
            r.due = time + ((r.routine.Current as WaitForSeconds)?.seconds ?? 0);
            routines.Add(r);
        }

        // One frame, with these keys pressed.
        public static void Frame(float deltaTime, params KeyCode[] keys)
        {
            Input.down = keys;
            time += deltaTime;
            var fresh = behaviours.FindAll(b => !b.started);
            foreach (var b in fresh) Call(b, "Awake");
            foreach (var b in fresh) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.ToArray()) Call(b, "Update");
            foreach (var b in behaviours.ToArray()) Call(b, "LateUpdate");
            foreach (var r in routines.Where(r => r.due <= time).ToArray())
                if (routines.Contains(r)) Step(r);
            Input.down = new KeyCode[0];
        }

        static void Call(MonoBehaviour b, string method)
        {
            // Only destroyed behaviours are skipped here, whereas Unity gives behaviours on an
            // inactive GameObject no Awake, Start, Update or LateUpdate.
            if (!b.destroyed)
                b.GetType().GetMethod(method, Any)?.Invoke(b, null);
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        List<Action> calls = new();
        public void AddListener(Action call) => calls.Add(call);
        // As in the engine, a listener whose object has been destroyed is skipped.
        public void Invoke()
        {
            foreach (var call in calls.ToArray())
                if (!(call.Target is MonoBehaviour b && b.destroyed)) call();
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's Slider, value is not clamped to maxValue and no onValueChanged event is
    /// raised.
    /// </summary>
    public class Slider { public float value, maxValue; }
    public class Button { public Events.UnityEvent onClick = new(); }
}

namespace TMPro
{
    public class TMP_Text { public string text; }
    public class TextMeshProUGUI : TMP_Text { }
}

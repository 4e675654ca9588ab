// Stands in for the Unity engine, the host of these scripts, which no registry serves: the members that src/ calls,
// plus Engine.RunFrame, Input.keysDown and a settable Screen, with which the example and the tests play the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimePlatform { Android }
    public enum KeyCode { Escape }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    // Holds only its Euler angles, in degrees from 0 to 360: the scripts only build and read those.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct SoftJointLimit { public float limit; }

    public class Object
    {
        internal static readonly List<Object> destroyed = new List<Object>();
        public string name;
        // As in the engine, the object goes at the end of the frame.
        public static void Destroy(Object obj) => destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { name = name };
            component.gameObject = this;
            components.Add(component);
            return component;
        }
        public static GameObject Find(string name) => scene.Find(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindWithTag(string tag) => scene.Find(g => g.activeInHierarchy && g.tag == tag);
        // Reaches disabled scripts too, as the engine's trigger and collision messages do.
        public void SendMessage(string methodName, object value)
        {
            // A method name that no script has is silently ignored here, whereas Unity by default
            // logs an error when a message finds no receiver.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() =>
            GameObject.scene.Where(g => g.activeInHierarchy && g.transform.IsChildOf(transform)).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal void Call(string methodName, params object[] args) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public static class Engine
    {
        // Start once for each enabled script on an active object, then Update, LateUpdate and the destroys.
        public static void RunFrame()
        {
            List<MonoBehaviour> scripts = GameObject.scene.Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started).ToList()) { script.started = true; script.Call("Start"); }
            foreach (MonoBehaviour script in scripts) script.Call("Update");
            foreach (MonoBehaviour script in scripts) script.Call("LateUpdate");
            foreach (Component component in Object.destroyed.OfType<Component>()) component.gameObject.components.Remove(component);
            Object.destroyed.Clear();
            Input.keysDown.Clear();
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion localRotation;
        public Transform root => parent == null ? this : parent.root;
        public bool IsChildOf(Transform other) => this == other || (parent != null && parent.IsChildOf(other));
        public Vector3 position
        {
            // Only the parent's position is added here, whereas Unity also turns and scales the
            // local position by the parent's rotation and scale.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }
        public Quaternion rotation
        {
            // Euler angles are summed here, whereas Unity composes the parent's and local
            // rotations as quaternions; the two agree only for turns about a single axis.
            get => parent == null ? localRotation : Turn(parent.rotation.eulerAngles + localRotation.eulerAngles);
            set => localRotation = parent == null ? value : Turn(value.eulerAngles - parent.rotation.eulerAngles);
        }
        static Quaternion Turn(Vector3 angles) => Quaternion.Euler(angles.x, angles.y, angles.z);
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            rotation = Quaternion.Euler((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class Material : Object { }
    public class MeshRenderer : Component { public Material material; }
    public class Rigidbody : Component { public bool isKinematic; public Vector3 centerOfMass; }

    public class CharacterJoint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
        public SoftJointLimit swing1Limit, swing2Limit;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public struct ContactPoint { public Collider thisCollider, otherCollider; }
    public class Collision { public ContactPoint[] contacts; }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        /// <summary>
        /// Only the source's and the clip's names are printed and nothing is played, whereas Unity
        /// plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log($"{name} plays {clip?.name ?? "no clip"}");
        public void Stop() => Debug.Log($"{name} stops its sound");
    }

    public static class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        // The clip for a file under Resources/ beside the program; null where there is none.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            return Directory.Exists(Path.GetDirectoryName(file)) && Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*").Any()
                ? new AudioClip { name = path } : null;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        /// <summary>
        /// Values live in memory for the run only, whereas Unity stores PlayerPrefs on disk between
        /// runs.
        /// </summary>
        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Input
    {
        // The keys that went down in this frame, added by the host.
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel { get; private set; }
        // Drops the objects of the level before, as the engine does when it loads one.
        public static void LoadLevel(int index)
        {
            GameObject.scene.Clear();
            loadedLevel = index;
            Debug.Log($"level {index} loaded");
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to the console, which the tests redirect, whereas Unity writes them to its
        /// own log.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }
    }
}

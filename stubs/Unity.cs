// Stand-in for the Unity engine (UnityEngine and its UI, SceneManagement, Events, Rendering and
// SocialPlatforms namespaces), written from the game scripts' calls: only the members they use.
// Nothing is rendered, no sound is played and physics is not simulated. UnityStandIn.Host holds the
// loaded scene and runs the player loop (Start, FixedUpdate, Update, OnAnimatorIK) frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

namespace UnityStandIn
{
    using UnityEngine;

    // The engine's part: the scenes in build order, the loaded one, and the frames that run it.
    public static class Host
    {
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Func<IEnumerable<GameObject>>> builders = new Dictionary<string, Func<IEnumerable<GameObject>>>();
        internal static readonly List<GameObject> Roots = new List<GameObject>();
        internal static readonly Dictionary<GameObject, float> PendingDestroys = new Dictionary<GameObject, float>();
        internal static string PendingScene;
        internal static string PressedKey;
        static string lastError;

        public static string SceneName { get; private set; }
        public static int SceneIndex => sceneNames.IndexOf(SceneName);
        public static bool Quit { get; set; }

        public static void Register(string name, Func<IEnumerable<GameObject>> build)
        {
            if (!builders.ContainsKey(name))
            {
                sceneNames.Add(name);
            }
            builders[name] = build;
        }

        internal static string SceneAt(int index) => sceneNames[index];

        public static void Load(string name)
        {
            Roots.Clear();
            PendingDestroys.Clear();
            PendingScene = null;
            SceneName = name;
            Console.WriteLine("Scene loaded: " + name);
            Roots.AddRange(builders[name]());
        }

        // Every object of the loaded scene, parents before their children.
        public static IEnumerable<GameObject> Objects() => Roots.ToList().SelectMany(r => r.transform.SelfAndDescendants()).Select(t => t.gameObject);

        public static GameObject Find(string name) => Objects().FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// Each frame here calls FixedUpdate exactly once with the frame's delta. Unity runs
        /// FixedUpdate at its fixed timestep, zero or more times per frame.
        /// </summary>
        public static void RunFrame(float seconds = 1f / 60)
        {
            Time.unscaledDeltaTime = seconds;
            var behaviours = Objects().SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.Started && b.isActiveAndEnabled))
            {
                b.Started = true;
                Call(b, "Start");
            }
            foreach (var step in new[] { "FixedUpdate", "Update", "OnAnimatorIK" })
            {
                foreach (var b in behaviours.Where(b => b.Started && b.isActiveAndEnabled))
                {
                    if (step != "OnAnimatorIK" || b.GetComponent<Animator>() != null)
                    {
                        Call(b, step);
                    }
                }
            }
            PressedKey = null;
            foreach (var pending in PendingDestroys.ToList())
            {
                PendingDestroys[pending.Key] = pending.Value - Time.deltaTime;
                if (PendingDestroys[pending.Key] <= 0)
                {
                    PendingDestroys.Remove(pending.Key);
                    pending.Key.transform.SetParent(null);
                    Roots.Remove(pending.Key);
                }
            }
            if (PendingScene != null)
            {
                Load(PendingScene);
            }
        }

        public static void Wait(float seconds)
        {
            for (float left = seconds; left > 1e-4f && !Quit; left -= 1f / 60)
            {
                RunFrame();
            }
        }

        public static void Press(string key)
        {
            PressedKey = key;
            RunFrame();
        }

        // The physics engine's part: OTHER's trigger or collider met NAME.
        public static bool Hit(string name, string other) => Meet(name, other, "OnTriggerEnter", o => o.GetComponent<Collider>() ?? o.AddComponent<Collider>());

        // OTHER's collider meets NAME and parts from it again.
        public static bool Bump(string name, string other)
        {
            return Meet(name, other, "OnCollisionEnter", o => new Collision(o)) && Meet(name, other, "OnCollisionExit", o => new Collision(o));
        }

        static bool Meet(string name, string other, string message, Func<GameObject, object> argument)
        {
            var target = Find(name);
            var source = Find(other);
            if (target == null || source == null)
            {
                Console.WriteLine("No active object named " + (target == null ? name : other));
                return false;
            }
            foreach (var b in target.Components.OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList())
            {
                Call(b, message, argument(source));
            }
            return true;
        }

        internal static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                string error = target.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message;
                if (error != lastError)
                {
                    Console.WriteLine(error);
                }
                lastError = error;
            }
        }
    }
}

namespace UnityEngine
{
    using UnityStandIn;

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject original works here: a component fails the cast. Unity would copy the
        /// component's whole object and return the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var go = (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var copy = go.CopyInto(map, null);
            foreach (var component in map.Values.OfType<Component>())
            {
                component.Remap(map);
            }
            copy.name = go.name + "(Clone)";
            Host.Roots.Add(copy);
            return (T)(Object)copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = Instantiate(original);
            var go = (GameObject)(Object)copy;
            go.transform.SetParent(parent);
            go.transform.position = position;
            go.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0);
        }

        /// <summary>
        /// Only a GameObject can be destroyed here; a component fails the cast, whereas Unity
        /// removes just that component. The delay counts down by Time.deltaTime at the end of each
        /// RunFrame.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            var go = (GameObject)obj;
            if (!Host.PendingDestroys.ContainsKey(go))
            {
                Host.PendingDestroys[go] = t;
            }
        }

        internal Object CloneFields() => (Object)MemberwiseClone();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Add(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (var type in components.Where(t => t != typeof(RectTransform)))
            {
                AddComponent(type);
            }
        }

        public Transform transform => (Transform)Components[0];
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here, while Unity also calls OnDisable or OnEnable on the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>() => Components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => Components.FirstOrDefault(type.IsInstanceOfType);

        public T[] GetComponents<T>() => Components.OfType<T>().ToArray();

        // This object, then its active children depth first (whether or not a parent above is shown).
        public T GetComponentInChildren<T>()
        {
            return new[] { GetComponent<T>() }.Concat(transform.Children.Where(c => c.gameObject.activeSelf).Select(c => c.GetComponentInChildren<T>())).FirstOrDefault(c => c != null);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));

        Component Add(Component component)
        {
            component.gameObject = this;
            Components.Add(component);
            return component;
        }

        internal GameObject CopyInto(Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]) { active = active };
            map[this] = copy;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            map[transform] = copy.transform;
            foreach (var component in Components.Skip(1))
            {
                var clone = (Component)component.CloneFields();
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.Started = false;
                }
                copy.Components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in transform.Children)
            {
                child.gameObject.CopyInto(map, copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        // After a copy: references to objects inside the copied hierarchy point at their copies.
        internal void Remap(Dictionary<Object, Object> map)
        {
            for (var type = GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (field.GetValue(this) is Object value && map.TryGetValue(value, out var copy))
                    {
                        field.SetValue(this, copy);
                    }
                }
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> Children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        /// <summary>
        /// Parent rotation and scale are ignored here: world position is the plain sum of local
        /// positions. Under a parent at (5,0,0) turned 90 degrees about y, local (0,0,1) gives
        /// (5,0,1) here, while Unity gives (6,0,0).
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// World rotation is just the local rotation here, not composed with the parents' rotations
        /// as in Unity.
        /// </summary>
        public Quaternion rotation
        {
            get { return localRotation; }
            set { localRotation = value; }
        }

        public int childCount => Children.Count;
        public Transform GetChild(int index) => Children[index];

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            var world = position;
            parent?.Children.Remove(this);
            Host.Roots.Remove(gameObject);
            parent = newParent;
            if (newParent != null)
            {
                newParent.Children.Add(this);
            }
            else
            {
                Host.Roots.Add(gameObject);
            }
            if (worldPositionStays)
            {
                position = world;
            }
        }

        internal IEnumerable<Transform> SelfAndDescendants() => new[] { this }.Concat(Children.ToList().SelectMany(c => c.SelfAndDescendants()));
    }

    public class RectTransform : Transform
    {
        public Vector3 anchoredPosition;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // Rotations are carried, not composed: Euler angles in degrees.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
    }

    public enum KeyCode { R, T, X }
    public enum AvatarIKGoal { LeftFoot, RightFoot, LeftHand, RightHand }
    public enum LightShadows { None, Hard, Soft }
    public enum LightShadowResolution { FromQualitySettings, Low, Medium, High, VeryHigh }

    public static class Time
    {
        public static float timeScale = 1;
        public static float unscaledDeltaTime { get; internal set; }
        public static float deltaTime => unscaledDeltaTime * timeScale;
    }

    public static class Input
    {
        public static bool GetKeyDown(string name) => string.Equals(name, Host.PressedKey, StringComparison.OrdinalIgnoreCase);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// The maximum is never returned here, because NextDouble is below 1. Unity's float Range
        /// can return its maximum.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    // A phone held upright.
    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    /// <summary>
    /// Values are kept in memory only and are lost when the program ends, unlike Unity, which saves
    /// them on the device.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class QualitySettings
    {
        public static float shadowDistance;
        public static int qualityLevel;
        /// <summary>
        /// Only the index is stored here. Unity also applies that level's settings, such as its
        /// shadow distance.
        /// </summary>
        public static void SetQualityLevel(int index) => qualityLevel = index;
    }

    public static class Application
    {
        public static int loadedLevel => Host.SceneIndex;
        public static void LoadLevel(int index) => SceneManager.LoadScene(Host.SceneAt(index));
        public static void OpenURL(string url) => Console.WriteLine("Opened address: " + url);

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            Host.Quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Texture : Object { }
    public class AudioClip : Object { }
    public class Material : Object { }
    public class Collider : Component { }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class Rigidbody : Component
    {
        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 target) => position = target;
        public void AddForce(Vector3 force) { }
        public void AddRelativeForce(Vector3 force) { }
    }

    public class Animator : Behaviour
    {
        public void SetIKPositionWeight(AvatarIKGoal goal, float weight) { }
        public void SetIKRotationWeight(AvatarIKGoal goal, float weight) { }
        public void SetIKPosition(AvatarIKGoal goal, Vector3 position) { }
        public void SetIKRotation(AvatarIKGoal goal, Quaternion rotation) { }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public void PlayOneShot(AudioClip clip) { }
    }

    public class ParticleSystem : Component
    {
        public int timesPlayed;
        public void Play() => timesPlayed++;
    }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color;
    }

    public class Light : Behaviour
    {
        public LightShadows shadows;
        public LightShadowResolution shadowResolution;
    }

    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }

    public static class Social
    {
        public static ISocialPlatform Active = new Local();
        public static ILocalUser localUser => Active.localUser;
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
    }

    // The platform until another is activated: a player on this device who always signs in, and the
    // best score reported to each board.
    public class Local : ISocialPlatform, ILocalUser
    {
        public readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();
        public bool authenticated { get; private set; }
        public ILocalUser localUser => this;

        public void Authenticate(Action<bool> callback)
        {
            authenticated = true;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            BestScores[board] = Math.Max(score, BestScores.TryGetValue(board, out var best) ? best : 0);
            callback(authenticated);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityStandIn;

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string name) => Host.PendingScene = name;
        public static Scene GetActiveScene() => new Scene { name = Host.SceneName };
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToList())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var call in listeners.ToList())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class RawImage : Behaviour
    {
        public Color color;
        public Texture texture;
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    // A control that hands each new value to its listeners, as Unity's Slider and Toggle do.
    public class ValueControl<T> : Behaviour
    {
        T current;
        public UnityEvent<T> onValueChanged = new UnityEvent<T>();

        protected T Value
        {
            get { return current; }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(value, current))
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Slider : ValueControl<float>
    {
        /// <summary>
        /// Any float is stored here, while Unity clamps value to the slider's minValue and maxValue
        /// (0 to 1 by default).
        /// </summary>
        public float value { get { return Value; } set { Value = value; } }
    }

    public class Toggle : ValueControl<bool>
    {
        public bool isOn { get { return Value; } set { Value = value; } }
    }

    public class CanvasScaler : Behaviour
    {
        public float matchWidthOrHeight;
    }
}

// GUIControls imports this namespace and uses nothing of it.
namespace UnityEngine.Rendering
{
    internal enum Unused { }
}

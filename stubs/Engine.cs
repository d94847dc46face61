// Stand-in for the Unity engine, not Unity: the object model and the player loop that the scripts in
// src/ call, written from those callers. Engine is the stand-in's own driver, used by the example host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Unity overloads == so that a destroyed object equals null. This stub has no such
        /// operator, so a destroyed object stays non-null and only this flag marks it.
        /// </summary>
        [NonSerialized] internal bool destroyed;

        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Engine.Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map) Engine.CopyFields(pair.Key, pair.Value, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Awake();
            return (T)map[original];
        }

        public override string ToString() { return GetType().Name; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal Transform _transform;
        [NonSerialized] internal bool active = true;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            _transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            _transform.gameObject = this;
            components.Add(_transform);
            Engine.objects.Add(this);
            foreach (Type type in types.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }

        public Transform transform => _transform;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Only sets the flag. Unlike Unity, no OnEnable or OnDisable runs, and scripts that first
        /// become active wake at the next Awake pass in Frame or Instantiate.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : class
        {
            return components.OfType<T>().FirstOrDefault();
        }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo method = script.GetType().GetMethod(methodName, Engine.Flags);
                if (method == null) continue;
                received = true;
                try { method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value }); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            }
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Given a name with no slash, Unity finds an active object of that name anywhere in the
        /// hierarchy. Here the first part of the path must name a root.
        /// </summary>
        public static GameObject Find(string name) { return Engine.Walk(name, true); }
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public new string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int startFrame;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = this, startFrame = Engine.frameCount };
            if (routine.MoveNext()) Engine.coroutines.Add(coroutine);
            return coroutine;
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal Transform _parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 euler;

        public Transform parent { get => _parent; set => SetParent(value); }

        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            _parent?.children.Remove(this);
            _parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public Vector3 position
        {
            // Adds only the parent's position, whereas Unity also applies the parent's rotation
            // and scale.
            get => _parent == null ? localPosition : _parent.position + localPosition;
            set => localPosition = _parent == null ? value : value - _parent.position;
        }

        public Vector3 localEulerAngles
        {
            get => euler;
            set => euler = new Vector3(Degrees(value.x), Degrees(value.y), Degrees(value.z));
        }
        static float Degrees(float angle) { return ((angle % 360) + 360) % 360; }

        /// <summary>
        /// Treats the local angles as the world rotation and ignores the parents' rotation, unlike
        /// Unity.
        /// </summary>
        public Quaternion rotation { get => Quaternion.Euler(euler.x, euler.y, euler.z); set => localEulerAngles = value.eulerAngles; }

        /// <summary>
        /// Moves in world space, whereas Unity's Translate with no Space argument moves along the
        /// object's own axes.
        /// </summary>
        public void Translate(Vector3 translation) { position = position + translation; }

        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string part in path.Split('/'))
            {
                current = current.children.FirstOrDefault(c => c.gameObject.name == part);
                if (current == null) return null;
            }
            return current;
        }

        public override string ToString()
        {
            return GetType().Name + " position=" + position + " rotation=" + localEulerAngles + " scale=" + localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    /// <summary>The stand-in's driver: scenes, the player loop, and the log. Not part of Unity's API.</summary>
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static int frameCount;
        internal static int pendingScene = -1;
        internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        /// <summary>Makes the objects of scene N; set by the host.</summary>
        public static Action<int> SceneBuilder;
        /// <summary>Receives Debug.Log lines, logged errors and scene loads.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static bool QuitRequested;
        public static int ActiveScene { get; private set; } = -1;

        public static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null).ToList(); }

        /// <summary>The object at PATH from a root, active or not.</summary>
        public static GameObject Get(string path) { return Walk(path, false); }

        internal static GameObject Walk(string path, bool activeOnly)
        {
            string[] parts = path.Split('/');
            foreach (var root in Roots().Where(o => o.name == parts[0]))
            {
                Transform found = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
                if (found != null && (!activeOnly || found.gameObject.activeInHierarchy)) return found.gameObject;
            }
            return null;
        }

        public static IEnumerable<Component> Components(GameObject gameObject) { return gameObject.components; }

        /// <summary>Takes an object and its children out of the scene: a prefab, which never runs.</summary>
        public static GameObject Prefab(GameObject gameObject)
        {
            foreach (var child in gameObject.transform.children) Prefab(child.gameObject);
            objects.Remove(gameObject);
            return gameObject;
        }

        public static void LoadScene(int index)
        {
            foreach (var gameObject in objects.ToList()) MarkDestroyed(gameObject);
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = -1;
            ActiveScene = index;
            SceneBuilder(index);
            Output("Loaded scene " + index);
            Awake();
        }

        public static void PressKey(KeyCode key) { pressed.Add(key); }
        public static void ReleaseKey(KeyCode key) { released.Add(key); }

        public static void Frame(float seconds)
        {
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            (down, pressed) = (pressed, down);
            (up, released) = (released, up);
            Awake();
            var scripts = Live().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts.Where(s => Runs(s))) Call(script, "Update");
            foreach (var due in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (Runs(due.owner)) Call(due.owner, due.method);
            }
            foreach (var coroutine in coroutines.Where(c => c.startFrame < frameCount).ToList())
            {
                // Disabling the script ends its coroutine here. Unity stops coroutines only when
                // the object is deactivated or the script is destroyed.
                if (!Runs(coroutine.owner)) { coroutines.Remove(coroutine); continue; }
                // The yielded value is never read, so every yield, WaitForSeconds included, waits
                // exactly one frame here, unlike Unity.
                try { if (!coroutine.routine.MoveNext()) coroutines.Remove(coroutine); }
                catch (Exception e) { coroutines.Remove(coroutine); LogException(e, coroutine.owner, "coroutine"); }
            }
            foreach (var obj in destroyQueue.ToList()) DestroyNow(obj);
            destroyQueue.Clear();
            down.Clear();
            up.Clear();
            if (pendingScene >= 0) LoadScene(pendingScene);
        }

        internal static void Awake()
        {
            foreach (var script in Live().Where(s => !s.awoken).ToList())
            {
                script.awoken = true;
                Call(script, "Awake");
            }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(Runs);
        }

        static bool Runs(MonoBehaviour script)
        {
            return !script.destroyed && !script.gameObject.destroyed && script.enabled && script.gameObject.activeInHierarchy;
        }

        static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = script.GetType().GetMethod(name, Flags, null, Type.EmptyTypes, null);
            if (method == null) return;
            try { method.Invoke(script, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException, script, name); }
        }

        static void LogException(Exception e, MonoBehaviour script, string where)
        {
            Debug.LogError(e.GetType().Name + " in " + script.GetType().Name + "." + where + ": " + e.Message);
        }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.transform._parent?.children.Remove(gameObject.transform);
                MarkDestroyed(gameObject);
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        static void MarkDestroyed(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
            foreach (var component in gameObject.components) component.destroyed = true;
            foreach (var child in gameObject.transform.children.ToList()) MarkDestroyed(child.gameObject);
        }

        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.tag = source.tag;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform._parent = parent;
            parent?.children.Add(copy.transform);
            foreach (var component in source.components.Skip(1)) map[component] = copy.AddComponent(component.GetType());
            foreach (var child in source.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        // Copies what Unity serializes: every field of the stand-in's own types, the public ones of a
        // script; references into the copied tree point at the copies.
        internal static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
        {
            for (Type type = source.GetType(); type != typeof(Object); type = type.BaseType)
            {
                bool standIn = type.Assembly == typeof(Engine).Assembly;
                foreach (var field in type.GetFields(Flags | BindingFlags.DeclaredOnly))
                {
                    // Private script fields marked [SerializeField] are skipped here, although
                    // Unity copies them too.
                    if (field.IsDefined(typeof(NonSerializedAttribute)) || (!standIn && !field.IsPublic) || field.IsInitOnly) continue;
                    field.SetValue(copy, Remap(field.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj) return map.TryGetValue(obj, out var copy) ? copy : obj;
            // Only arrays are cloned. A List field ends up shared by the original and the copy,
            // whereas Unity gives the clone its own list.
            if (value is Array array)
            {
                var clone = (Array)array.Clone();
                for (int i = 0; i < clone.Length; i++) clone.SetValue(Remap(clone.GetValue(i), map), i);
                return clone;
            }
            return value;
        }
    }
}

/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
 * Objects live in the Engine's scene list; the lifecycle follows Unity's order (Awake and OnEnable on
 * AddComponent, Start before the first Update, Destroy at the end of the frame with OnDestroy).
 * Instantiate clones an object hierarchy with its components.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name = string.Empty;
        internal bool IsDestroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null) && !o.IsDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static void Destroy(Object obj)
        {
            Engine.Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            Engine.Destroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            Engine.DestroyNow(obj);
        }

        /// <summary>Clones an object; a GameObject or Component clones its whole hierarchy (see GameObject.Clone).</summary>
        public static Object Instantiate(Object original)
        {
            var component = original as Component;
            var gameObject = original as GameObject ?? (component != null ? component.gameObject : null);
            if (gameObject == null)
            {
                // Objects outside a hierarchy, such as a ScriptableObject, get a shallow
                // MemberwiseClone here that shares any lists or arrays with the original; Unity
                // copies their serialized data, so its clone gets its own.
                var copy = original.Copy();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = gameObject.Clone();
            return map[original];
        }

        /// <summary>A field-by-field copy of this object.</summary>
        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.KeepOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            var active = Engine.Objects.Where(g => g && g.activeInHierarchy);
            if (type == typeof(GameObject)) return active.Cast<Object>().ToArray();
            return active.SelectMany(g => g.Components).Where(c => c && type.IsInstanceOfType(c)).Cast<Object>().ToArray();
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        internal bool KeepOnLoad;
        private bool _activeSelf = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Components.Add(new Transform { gameObject = this });
            Engine.Objects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public Transform transform
        {
            get { return (Transform)Components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            var before = SelfAndChildren().Where(g => g.activeInHierarchy).ToList();
            _activeSelf = value;
            foreach (var g in SelfAndChildren())
            {
                bool was = before.Contains(g), now = g.activeInHierarchy;
                if (!was && now) g.Components.ToList().ForEach(Engine.Activate);
                if (was && !now) g.Components.OfType<Behaviour>().Where(b => b.enabled).ToList().ForEach(b => Engine.Call(b, "OnDisable"));
            }
        }

        internal IEnumerable<GameObject> SelfAndChildren()
        {
            yield return this;
            foreach (var child in transform.Children.ToList())
                foreach (var g in child.gameObject.SelfAndChildren())
                    yield return g;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // This stub adds only the attribute's first type; Unity's RequireComponent can name up
            // to three types and adds each of them that the object lacks.
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.m_Type0) == null) AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            Components.Add(component);
            if (activeInHierarchy) Engine.Activate(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return Components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>()
        {
            return Components.Where(c => c).OfType<T>().ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // This walk checks parents whether or not they are active; Unity's
            // GetComponentInParent without arguments returns components only from active game
            // objects.
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        #region Unity 4 shortcuts

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public AudioSource audio
        {
            get { return GetComponent<AudioSource>(); }
        }

        public GUIText guiText
        {
            get { return GetComponent<GUIText>(); }
        }

        public ParticleSystem particleSystem
        {
            get { return GetComponent<ParticleSystem>(); }
        }

        #endregion

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return SelfAndChildren().Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in Components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Instantiate's work: copies this object and its children, with a MemberwiseClone of each component
        /// whose fields that point inside the hierarchy are remapped to the copies; then Awake and OnEnable
        /// run on the active copies. Returns the map from each original object and component to its copy.
        /// </summary>
        internal Dictionary<Object, Object> Clone()
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var originals = SelfAndChildren().ToList();
            foreach (var original in originals)
            {
                var copy = new GameObject(original == this ? original.name + "(Clone)" : original.name)
                {
                    tag = original.tag,
                    layer = original.layer,
                    _activeSelf = original._activeSelf
                };
                map[original] = copy;
                map[original.transform] = copy.transform;
            }
            foreach (var original in originals)
            {
                var from = original.transform;
                var to = ((GameObject)map[original]).transform;
                if (original != this) to.SetParent((Transform)map[from.parent], false);
                to.localPosition = original == this ? from.position : from.localPosition;
                to.localRotation = original == this ? from.rotation : from.localRotation;
                to.localScale = from.localScale;
                foreach (var component in original.Components.Skip(1).Where(c => c))
                {
                    var copy = (Component)component.Copy();
                    map[component] = copy;
                    to.gameObject.Components.Add(copy);
                }
            }
            foreach (var copy in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                // Every instance field, private or not, is copied and remapped here; Unity's
                // Instantiate copies only serialized fields and leaves the others at the values a
                // new instance starts with.
                for (var type = copy.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, Remap(field.GetValue(copy), map));
                var behaviour = copy as MonoBehaviour;
                if (behaviour != null) behaviour.Started = false;
                copy.Cloned();
            }
            foreach (var original in originals)
            {
                var copy = (GameObject)map[original];
                if (copy.activeInHierarchy) copy.Components.Skip(1).ToList().ForEach(Engine.Activate);
            }
            return map;
        }

        /// <summary>A field's value in a copy: objects of the hierarchy become their copies, lists, arrays and dictionaries are copied, events dropped.</summary>
        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            var obj = value as Object;
            if (!ReferenceEquals(obj, null))
            {
                Object copy;
                return map.TryGetValue(obj, out copy) ? copy : value;
            }
            if (value is Delegate) return null;
            var array = value as Array;
            if (array != null)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            var type = value == null ? null : value.GetType();
            if (type == null || !type.IsGenericType) return value;
            if (type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is IDictionary) return Activator.CreateInstance(type, value);
            return value;
        }

        public static GameObject Find(string name)
        {
            var roots = Engine.Objects.Where(g => g && g.activeInHierarchy);
            if (!name.Contains("/")) return roots.FirstOrDefault(g => g.name == name);
            var path = name.TrimStart('/').Split('/');
            var start = roots.Where(g => g.transform.parent == null && g.name == path[0]);
            return start.Select(g => g.transform.Find(string.Join("/", path.Skip(1))))
                .FirstOrDefault(t => t != null && t.gameObject.activeInHierarchy)?.gameObject;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName)
        {
            gameObject.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            gameObject.SendMessage(methodName, value);
        }

        /// <summary>Called on a component's copy made by Instantiate, once its fields are remapped.</summary>
        internal virtual void Cloned()
        {
        }

        #region Unity 4 shortcuts

        public Renderer renderer
        {
            get { return gameObject.renderer; }
        }

        public Collider collider
        {
            get { return gameObject.collider; }
        }

        public Camera camera
        {
            get { return gameObject.camera; }
        }

        public AudioSource audio
        {
            get { return gameObject.audio; }
        }

        public GUIText guiText
        {
            get { return gameObject.guiText; }
        }

        public ParticleSystem particleSystem
        {
            get { return gameObject.particleSystem; }
        }

        #endregion
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (gameObject != null && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    /// <summary>A data object of the game's own, not attached to a game object.</summary>
    public class ScriptableObject : Object
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            var method = Engine.FindMethod(GetType(), methodName);
            return StartCoroutine((IEnumerator)method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { null }));
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(c => c.Owner == this && c.Routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutines(c => c == routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(c => c.Owner == this);
        }
    }
}

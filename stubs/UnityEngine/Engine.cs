/*
 * The stand-in's runtime, the part of Unity's player loop that the scripts rely on: the scene's
 * objects, the lifecycle messages, coroutines, deferred destruction and level loading. The player
 * program (stubs/Player) drives it a frame at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        private static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, float>> PendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly HashSet<Component> Awoken = new HashSet<Component>();
        private static string _pendingLevel;

        /// <summary>Creates the objects of a scene by name; set by the player program.</summary>
        public static Action<string> SceneLoader;

        /// <summary>The active game objects of the scene, roots first.</summary>
        public static IEnumerable<GameObject> ActiveObjects
        {
            get { return Objects.Where(g => g && g.activeInHierarchy).ToList(); }
        }

        /// <summary>Forgets every object and all state, as a fresh start of the player does.</summary>
        public static void Reset()
        {
            // The objects of the last run end with it, as at the end of a process.
            foreach (var g in Objects)
            {
                foreach (var c in g.Components) c.IsDestroyed = true;
                g.IsDestroyed = true;
            }
            Objects.Clear();
            Coroutines.Clear();
            PendingDestroy.Clear();
            Awoken.Clear();
            _pendingLevel = null;
            Time.Reset();
            Input.ResetFrame();
            Application.Reset();
        }

        public static void LoadLevel(string name)
        {
            _pendingLevel = name;
        }

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, end of frame, destruction, level load.</summary>
        public static void Frame()
        {
            Time.Advance();
            var behaviours = Objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.Components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(IsRunning).ToList())
            {
                if (b.Started) continue;
                b.Started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(IsRunning).ToList()) Call(b, "Update");
            StepCoroutines(false);
            foreach (var b in behaviours.Where(IsRunning).ToList()) Call(b, "LateUpdate");
            StepCoroutines(true);
            foreach (var pending in PendingDestroy.Where(p => p.Value <= Time.time).ToList())
            {
                PendingDestroy.Remove(pending);
                DestroyNow(pending.Key);
            }
            Input.ResetFrame();
            if (_pendingLevel != null)
            {
                var level = _pendingLevel;
                _pendingLevel = null;
                foreach (var g in Objects.Where(g => g.transform.parent == null && !g.KeepOnLoad).ToList()) DestroyNow(g);
                Application.loadedLevelName = level;
                SceneLoader?.Invoke(level);
            }
        }

        private static bool IsRunning(MonoBehaviour b)
        {
            return b && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Activate(Component component)
        {
            if (Awoken.Add(component)) Call(component, "Awake");
            var behaviour = component as Behaviour;
            if (behaviour != null && behaviour.enabled && component) Call(component, "OnEnable");
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                if (method != null) return method;
            }
            return null;
        }

        /// <summary>Calls a message method by name; a method returning IEnumerator runs as a coroutine.</summary>
        internal static bool Call(Component target, string name, object arg = null)
        {
            var method = FindMethod(target.GetType(), name);
            if (method == null) return false;
            object result;
            try
            {
                result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return true;
            }
            var routine = result as IEnumerator;
            if (routine != null && target is MonoBehaviour) StartCoroutine((MonoBehaviour)target, routine);
            return true;
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj) PendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            var go = obj as GameObject;
            if (go == null)
            {
                var component = (Component)obj;
                // A Transform is silently left in place here; Unity refuses to destroy a Transform
                // and logs an error saying to destroy the game object instead.
                if (component is Transform) return;
                if (component.gameObject.activeInHierarchy && component is Behaviour && ((Behaviour)component).enabled) Call(component, "OnDisable");
                if (Awoken.Contains(component)) Call(component, "OnDestroy");
                component.IsDestroyed = true;
                component.gameObject.Components.Remove(component);
                StopCoroutines(c => c.Owner == component);
                return;
            }
            var all = go.SelfAndChildren().ToList();
            foreach (var g in all)
                foreach (var c in g.Components.Skip(1).ToList())
                {
                    if (g.activeInHierarchy && c is Behaviour && ((Behaviour)c).enabled) Call(c, "OnDisable");
                    if (Awoken.Contains(c)) Call(c, "OnDestroy");
                }
            foreach (var g in all)
            {
                foreach (var c in g.Components) c.IsDestroyed = true;
                g.IsDestroyed = true;
                Objects.Remove(g);
                StopCoroutines(c => c.Owner.gameObject == g);
            }
            go.transform.SetParent(null, false);
        }

        #region Coroutines

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine(owner, routine);
            Coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        internal static void StopCoroutines(Func<Coroutine, bool> which)
        {
            foreach (var c in Coroutines.Where(which).ToList())
            {
                c.IsDone = true;
                Coroutines.Remove(c);
            }
        }

        private static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in Coroutines.ToList())
            {
                if (c.IsDone || c.Started == Time.frameCount && !endOfFrame) continue;
                if ((c.Waiting is WaitForEndOfFrame) != endOfFrame) continue;
                // A coroutine whose object is inactive only pauses here and resumes once the
                // object is active again, whereas Unity stops the coroutines of a deactivated game
                // object.
                if (!c.Owner || !c.Owner.gameObject.activeInHierarchy) continue;
                Step(c);
            }
        }

        private static bool IsWaiting(object waiting)
        {
            var seconds = waiting as WaitForSeconds;
            if (seconds != null) return Time.time < seconds.Until;
            var other = waiting as Coroutine;
            return other != null && !other.IsDone;
        }

        private static void Step(Coroutine c)
        {
            if (IsWaiting(c.Waiting)) return;
            c.Waiting = null;
            while (c.Stack.Count > 0)
            {
                var top = c.Stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    moved = false;
                    c.Stack.Clear();
                    break;
                }
                if (c.IsDone) return;
                if (!moved)
                {
                    c.Stack.Pop();
                    continue;
                }
                var current = top.Current;
                var nested = current as IEnumerator;
                if (nested != null)
                {
                    c.Stack.Push(nested);
                    continue;
                }
                var seconds = current as WaitForSeconds;
                if (seconds != null) seconds.Until = Time.time + seconds.Seconds;
                c.Waiting = current;
                return;
            }
            c.IsDone = true;
            Coroutines.Remove(c);
        }

        #endregion
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal readonly int Started;
        internal object Waiting;
        internal bool IsDone;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
            Started = Time.frameCount;
            Stack.Push(routine);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float Seconds;
        internal float Until;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}

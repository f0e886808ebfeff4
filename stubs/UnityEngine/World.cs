// Part of the Unity engine stand-in: the one world of objects and its lifecycle (Awake, OnEnable,
// Start, Update, OnDisable, OnDestroy), coroutines, invokes, deferred destroys and scene loads.
// Unity does this inside the engine; HostLoop drives it here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class World
    {
        private class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public float rate;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Stack<List<Object>> deferred = new Stack<List<Object>>();
        private static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<KeyValuePair<float, Object>> timedDestroy = new List<KeyValuePair<float, Object>>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static string pendingScene;
        internal static bool inFrame;
        internal static string activeScene = "";
        internal static GameObject mouseReleasedOver;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static List<GameObject> LiveObjects()
        {
            return objects.FindAll(go => !go.destroyed);
        }

        private static List<Behaviour> Behaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            foreach (GameObject go in LiveObjects())
            {
                foreach (Component c in go.components)
                {
                    Behaviour b = c as Behaviour;
                    if (b != null)
                        list.Add(b);
                }
            }
            return list;
        }

        // ---- messages ----

        internal static void Send(Object target, string message)
        {
            Type type = target.GetType();
            string key = type.FullName + "." + message;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            if (m == null)
                return;
            object result;
            try
            {
                // An exception thrown by a message is rethrown with its own stack trace and ends
                // the whole frame here; Unity instead logs it and goes on with the other scripts.
                result = m.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            IEnumerator routine = result as IEnumerator;
            MonoBehaviour mb = target as MonoBehaviour;
            if (routine != null && mb != null)
                mb.StartCoroutine(routine);
        }

        // ---- activation ----

        /// <summary>Holds Awake and OnEnable back while a scene or a copy is being put together, so
        /// that they run once every field is set, as after a scene file is read.</summary>
        internal static void BeginDefer()
        {
            deferred.Push(new List<Object>());
        }

        /// <summary>Runs what the innermost build held back; a build inside another hands it on
        /// to the outer one.</summary>
        internal static void EndDefer()
        {
            List<Object> held = deferred.Pop();
            if (deferred.Count > 0)
            {
                deferred.Peek().AddRange(held);
                return;
            }
            foreach (Object o in held)
            {
                Behaviour b = o as Behaviour;
                if (b != null)
                    Activate(b);
                else
                    AssetLoaded((ScriptableObject)o);
            }
        }

        private static bool Defer(Object o)
        {
            if (deferred.Count == 0)
                return false;
            if (!deferred.Peek().Contains(o))
                deferred.Peek().Add(o);
            return true;
        }

        /// <summary>An asset gets Awake and OnEnable once its fields are set, as when it is loaded.</summary>
        internal static void AssetLoaded(ScriptableObject asset)
        {
            if (Defer(asset))
                return;
            Send(asset, "Awake");
            Send(asset, "OnEnable");
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && c.gameObject.activeInHierarchy)
                Activate(b);
        }

        private static void Activate(Behaviour b)
        {
            if (Defer(b))
                return;
            if (b.destroyed || !b.gameObject.activeInHierarchy)
                return;
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.enableCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enableCalled = true;
                Send(b, "OnEnable");
            }
        }

        private static void Disable(Behaviour b)
        {
            if (!b.enableCalled)
                return;
            b.enableCalled = false;
            Send(b, "OnDisable");
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.enabled)
                Activate(b);
            else
                Disable(b);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was == now)
                return;
            if (now)
                ActivateTree(go);
            else
                DeactivateTree(go);
        }

        private static void ActivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && go.activeInHierarchy)
                    Activate(b);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy)
                    ActivateTree(child.gameObject);
            }
        }

        private static void DeactivateTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null)
                    StopCoroutines(mb, null);
                Behaviour b = c as Behaviour;
                if (b != null)
                    Disable(b);
            }
            foreach (Transform child in go.transform)
            {
                if (child.gameObject.activeSelf)
                    DeactivateTree(child.gameObject);
            }
        }

        // ---- destroy ----

        internal static void DestroyLater(Object obj, float t)
        {
            if (t > 0)
                timedDestroy.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
            else if (!pendingDestroy.Contains(obj))
                pendingDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go != null)
            {
                if (go.activeInHierarchy)
                    DeactivateTree(go);
                DestroyTree(go);
                Transform parent = go.transform.parent;
                if (parent != null)
                    parent.children.Remove(go.transform);
            }
            else if (c != null && !(c is Transform))
            {
                Behaviour b = c as Behaviour;
                if (b != null)
                {
                    Disable(b);
                    if (b.awoken)
                        Send(b, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (c == null)
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform)
                DestroyTree(child.gameObject);
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.awoken)
                    Send(b, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            objects.Remove(go);
        }

        // ---- copies ----

        internal static Object Clone(Object original, Action<GameObject> place)
        {
            GameObject sourceRoot = original as GameObject;
            Component sourceComponent = original as Component;
            if (sourceComponent != null)
                sourceRoot = sourceComponent.gameObject;
            if (sourceRoot == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                Object.CopySerialized(original, copy, original.GetType(), new Dictionary<Object, Object>());
                copy.name = original.name + "(Clone)";
                ScriptableObject asset = copy as ScriptableObject;
                if (asset != null)
                    AssetLoaded(asset);
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            BeginDefer();
            GameObject root = CloneTree(sourceRoot, null, map);
            root.name = sourceRoot.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                    Object.CopySerialized(pair.Key, pair.Value, pair.Key.GetType(), map);
            }
            if (place != null)
                place(root);
            if (root.activeInHierarchy)
                ActivateTree(root);
            EndDefer();
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null)
                go.transform.SetParent(parent, false);
            if (!source.activeSelf)
                go.SetActive(false);
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(go);
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
                CloneTree(child.gameObject, go.transform, map);
            return go;
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.stack.Push(routine);
            Advance(c);
            if (!c.done)
                coroutines.Add(c);
            return c;
        }

        private static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0 && !c.done)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext())
                {
                    c.stack.Pop();
                    continue;
                }
                IEnumerator nested = top.Current as IEnumerator;
                if (nested != null)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.waitingFor = top.Current;
                c.waitStart = Time.time;
                c.waitFrame = Time.frameCount;
                return;
            }
            c.done = true;
        }

        private static bool Ready(Coroutine c)
        {
            if (Time.frameCount <= c.waitFrame)
                return false;
            WaitForSeconds seconds = c.waitingFor as WaitForSeconds;
            if (seconds != null)
                return Time.time - c.waitStart >= seconds.seconds - 1e-5f;
            WaitUntil until = c.waitingFor as WaitUntil;
            if (until != null)
                return until.predicate();
            Coroutine other = c.waitingFor as Coroutine;
            if (other != null)
                return other.done;
            // Any other yielded value, including WaitForEndOfFrame and WaitForFixedUpdate, resumes
            // on the next frame; Unity resumes WaitForEndOfFrame late in the same frame.
            return true;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Coroutine only)
        {
            foreach (Coroutine c in coroutines)
            {
                if (c.owner == owner && (only == null || c == only))
                    c.done = true;
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            Invocation inv = new Invocation();
            inv.owner = owner;
            inv.method = method;
            inv.due = Time.time + time;
            inv.rate = rate;
            invokes.Add(inv);
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == (object)owner && (method == null || i.method == method));
        }

        // ---- scenes ----

        internal static void LoadScene(string name)
        {
            // Outside Frame, the old root objects are destroyed and sceneLoaded is raised at once,
            // whereas Unity finishes a LoadScene call only in the next frame; inside a frame, the
            // load waits until that frame has ended.
            if (inFrame)
            {
                pendingScene = name;
                return;
            }
            foreach (GameObject go in LiveObjects())
            {
                if (go.transform.parent == null && !go.dontDestroyOnLoad)
                    DestroyNow(go);
            }
            activeScene = name;
            BeginDefer();
            SceneManager.RaiseSceneLoaded(new Scene(name));
            EndDefer();
        }

        // ---- the frame ----

        internal static void Frame(float seconds)
        {
            inFrame = true;
            Time.Advance(seconds);
            Input.BeginFrame();
            foreach (Behaviour b in Behaviours())
            {
                if (b.enableCalled && !b.started && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            GameObject released = mouseReleasedOver;
            mouseReleasedOver = null;
            if (released != null && released.activeInHierarchy)
            {
                foreach (Component c in released.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b != null && b.enableCalled)
                    {
                        Send(b, "OnMouseUp");
                        Send(b, "OnMouseUpAsButton");
                    }
                }
            }
            // Update is the only per-frame message sent: there is no FixedUpdate, LateUpdate or
            // OnGUI pass as in Unity. Behaviours run in the order their objects were registered
            // and their components were added.
            foreach (Behaviour b in Behaviours())
            {
                if (b.enableCalled && b.started && !b.destroyed && b.gameObject.activeInHierarchy)
                    Send(b, "Update");
            }
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.due > Time.time + 1e-5f || !invokes.Contains(inv))
                    continue;
                if (inv.owner == null)
                {
                    invokes.Remove(inv);
                    continue;
                }
                if (inv.rate > 0)
                    inv.due += inv.rate;
                else
                    invokes.Remove(inv);
                Send(inv.owner, inv.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && c.owner != null && Ready(c))
                    Advance(c);
            }
            coroutines.RemoveAll(c => c.done || c.owner == null);
            DG.Tweening.DOTween.Step(Time.deltaTime);
            foreach (KeyValuePair<float, Object> pair in timedDestroy.ToArray())
            {
                if (pair.Key <= Time.time)
                {
                    timedDestroy.Remove(pair);
                    DestroyLater(pair.Value, 0);
                }
            }
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
            Input.EndFrame();
            inFrame = false;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        internal static void Reset()
        {
            inFrame = false;
            foreach (GameObject go in LiveObjects())
            {
                if (go.transform.parent == null)
                    DestroyNow(go);
            }
            objects.Clear();
            deferred.Clear();
            pendingDestroy.Clear();
            timedDestroy.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            activeScene = "";
            mouseReleasedOver = null;
            PlayerPrefs.DeleteAll();
            Time.Reset();
            Input.EndFrame();
            DG.Tweening.DOTween.KillAll();
            Facebook.Unity.FB.loggedEvents.Clear();
            Firebase.Analytics.FirebaseAnalytics.loggedEvents.Clear();
            Firebase.Analytics.FirebaseAnalytics.userProperties.Clear();
            AppsFlyer.trackedEvents.Clear();
            AdmobAds.Instance.Clear();
            BillingStore.Instance.Clear();
        }
    }
}

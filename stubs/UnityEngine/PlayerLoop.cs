// Stand-in for the Unity engine's player loop (not Unity's code). Each Step is one frame of a
// fixed simulated length: pending scene loads, Start, Update, then coroutines, then the
// end-of-frame coroutines. An exception escaping a script is logged as LogType.Exception and the
// frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> sceneLoads = new List<AsyncOperation>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        private static int phase;

        /// <summary>Clears the scene, time, coroutines and engine events, as a fresh process would.</summary>
        public static void Reset()
        {
            roots.Clear();
            coroutines.Clear();
            sceneLoads.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
            SceneManager.ResetState();
            Application.ResetState();
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// Unlike Unity, a frame here runs no FixedUpdate, LateUpdate or OnEnable, and every frame
        /// has the same simulated length.
        /// </summary>
        public static void Step()
        {
            if (Time.frameCount > 0)
            {
                Time.time += FrameTime;
            }
            Time.frameCount++;
            LoadScenes();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && IsRunning(behaviour))
                {
                    behaviour.started = true;
                    Invoke(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && IsRunning(behaviour))
                {
                    Invoke(behaviour, "Update");
                }
            }
            RunCoroutines(false);
            RunCoroutines(true);
        }

        public static void Run(float seconds)
        {
            int frames = Mathf.CeilToInt(seconds / FrameTime - 0.001f);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>Calls a message method (such as OnApplicationPause) on every running script.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (IsRunning(behaviour))
                {
                    Invoke(behaviour, method, args);
                }
            }
        }

        public static List<GameObject> RootObjects()
        {
            return new List<GameObject>(roots);
        }

        private static bool IsRunning(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject root in new List<GameObject>(roots))
            {
                Collect(root, list);
            }
            return list;
        }

        private static void Collect(GameObject go, List<MonoBehaviour> list)
        {
            foreach (Component component in go.components)
            {
                if (component is MonoBehaviour behaviour)
                {
                    list.Add(behaviour);
                }
            }
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, list);
            }
        }

        /// <summary>Runs Awake on the scripts of an object tree that has just become active.</summary>
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in new List<Component>(go.components))
            {
                if (component is MonoBehaviour behaviour && !behaviour.awoken && !behaviour.destroyed)
                {
                    behaviour.awoken = true;
                    Invoke(behaviour, "Awake");
                }
            }
            foreach (Transform child in new List<Transform>(go.transform.children))
            {
                Activate(child.gameObject);
            }
        }

        internal static void Invoke(MonoBehaviour behaviour, string name, params object[] args)
        {
            MethodInfo method = FindMethod(behaviour.GetType(), name, args.Length);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            if (!methods.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (method.Name == name && method.GetParameters().Length == argCount)
                        {
                            found = method;
                        }
                    }
                }
                methods[key] = found;
            }
            return found;
        }

        private static void LoadScenes()
        {
            foreach (AsyncOperation operation in new List<AsyncOperation>(sceneLoads))
            {
                if (operation.progress < 0.9f)
                {
                    // Unity's progress follows the real loading work. Here it rises by a fixed 0.3
                    // each frame: 0.3, 0.6, then 0.9 on the third Step. From then on it waits for
                    // allowSceneActivation, and activates on the next Step at the earliest.
                    operation.progress = Math.Min(0.9f, operation.progress + 0.3f);
                }
                else if (operation.allowSceneActivation)
                {
                    sceneLoads.Remove(operation);
                    SceneManager.Activate(operation.sceneName);
                    operation.progress = 1f;
                    operation.isDone = true;
                }
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            phase++;
            foreach (Coroutine coroutine in new List<Coroutine>(coroutines))
            {
                if (coroutine.done || coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    coroutine.done = true;
                    coroutines.Remove(coroutine);
                }
                else if (IsReady(coroutine, endOfFrame))
                {
                    Advance(coroutine);
                }
            }
        }

        private static bool IsReady(Coroutine coroutine, bool endOfFrame)
        {
            object wait = coroutine.waitingOn;
            if (wait is WaitForEndOfFrame)
            {
                return endOfFrame && coroutine.phase < phase;
            }
            if (endOfFrame)
            {
                return false;
            }
            if (wait is WaitForSeconds)
            {
                return Time.time >= coroutine.resumeTime;
            }
            if (wait is AsyncOperation operation)
            {
                return operation.isDone;
            }
            if (wait is Coroutine inner)
            {
                return inner.done;
            }
            return coroutine.frame < Time.frameCount;
        }

        /// <summary>Runs a coroutine up to its next yield; a yielded IEnumerator runs nested.</summary>
        internal static void Advance(Coroutine coroutine)
        {
            while (coroutine.stack.Count > 0)
            {
                IEnumerator top = coroutine.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!moved)
                {
                    coroutine.stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    coroutine.stack.Push(nested);
                    continue;
                }
                coroutine.waitingOn = top.Current;
                coroutine.frame = Time.frameCount;
                coroutine.phase = phase;
                if (top.Current is WaitForSeconds wait)
                {
                    coroutine.resumeTime = Time.time + wait.seconds;
                }
                return;
            }
            coroutine.done = true;
        }
    }
}

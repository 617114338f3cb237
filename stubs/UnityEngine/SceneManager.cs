// Stand-in for the Unity engine's scene loading (not Unity's code). Loading a scene replaces the
// root objects (all but those kept with DontDestroyOnLoad) with the objects of
// Resources/Scenes/<name>.layout, then raises the unload and load events.
using System.Collections.Generic;
using System.IO;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        private static Scene active = new Scene { name = string.Empty };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>
        /// Unity returns false when the scene is not loaded; this stub accepts any scene and always
        /// returns true.
        /// </summary>
        public static bool SetActiveScene(Scene scene)
        {
            active = scene;
            return true;
        }

        /// <summary>Loads at the start of the next frame, as Unity does.</summary>
        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName).progress = 0.9f;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = sceneName };
            PlayerLoop.sceneLoads.Add(operation);
            return operation;
        }

        internal static void ResetState()
        {
            active = new Scene { name = string.Empty };
            sceneLoaded = null;
            sceneUnloaded = null;
        }

        internal static void Activate(string sceneName)
        {
            string file = Path.Combine(Resources.Root, "Scenes", sceneName + ".layout");
            List<GameObject> objects = Layout.Parse(File.ReadAllText(file), false);
            Scene old = active;
            foreach (GameObject root in PlayerLoop.RootObjects())
            {
                if (!root.keepOnLoad)
                {
                    Object.Destroy(root);
                }
            }
            if (old.name.Length > 0)
            {
                sceneUnloaded?.Invoke(old);
            }
            active = new Scene { name = sceneName };
            foreach (GameObject root in objects)
            {
                root.MakeRoot();
            }
            foreach (GameObject root in objects)
            {
                PlayerLoop.Activate(root);
            }
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

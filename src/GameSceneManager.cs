using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSceneManager
{
    /// <summary>
    /// Scenes are loaded by name through Unity's SceneManager, either synchronously or
    /// asynchronously. A request is skipped when the name matches the active scene. Each load keeps
    /// exactly one subscription, and that subscription makes every newly loaded scene the active
    /// one.
    /// </summary>
    public static void LoadSceneAsync(string sceneName) {

        LoadSceneAsyncWithMode(sceneName, 0);
    }

    public static void LoadSceneSync(string sceneName) {

        LoadSceneSyncWithMode(sceneName, 0);
    }

    public static void LoadSceneSyncWithMode(string sceneName, int mode) {
        
        // Asking for the scene that is already active only runs the empty unload handler and loads
        // nothing.
        if (IsLoadedCurrentScene(sceneName)) return;
        
        SceneManager.LoadScene(sceneName);

        // Handlers are taken off before they are added, so repeated loads keep one subscription.
        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneUnloaded -= OnSceneUnLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        SceneManager.sceneUnloaded += OnSceneUnLoaded;
    }

    public static void LoadSceneAsyncWithMode(string sceneName, int mode) {

        if (IsLoadedCurrentScene(sceneName)) return;
        
        // Unlike LoadScene this returns before the scene is ready; it becomes active later through
        // OnSceneLoaded.
        SceneManager.LoadSceneAsync(sceneName);

        SceneManager.sceneLoaded -= OnSceneLoaded;
        SceneManager.sceneUnloaded -= OnSceneUnLoaded;
        SceneManager.sceneLoaded += OnSceneLoaded;
        SceneManager.sceneUnloaded += OnSceneUnLoaded;
    }

    private static bool IsLoadedCurrentScene(string sceneName) {

        // Matching is by exact scene name, case-sensitive.
        if (SceneManager.GetActiveScene().name.Equals(sceneName)) {
            
            OnSceneUnLoaded(SceneManager.GetActiveScene());
            return true;
        }

        return false;
    }

    private static void OnSceneLoaded(Scene scene, LoadSceneMode mode) {

        // Makes each scene that finishes loading the active one, so the next IsLoadedCurrentScene
        // compares against the latest load.
        SceneManager.SetActiveScene(scene);
    }

    private static void OnSceneUnLoaded(Scene scene) {

    }

    private static void OnActiveSceneChanged(Scene scene1, Scene scene2) {

    }
}

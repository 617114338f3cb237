using UnityEngine;

/// <summary>
/// Loads prefabs and materials from Resources; a missing prefab gives null.
/// </summary>
public static class ResourceUtils
{
    public static GameObject GetPrefab(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    public static GameObject LoadPrefabs(string path)
    {
        return Resources.Load<GameObject>(path);
    }

    public static Material LoadMeterial(string path)
    {
        return Resources.Load<Material>(path);
    }
}

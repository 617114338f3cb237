using System.IO;
using LitJson;

/// <summary>
/// Reads and writes whole models as JSON files.
/// </summary>
public static class IOHelper
{
    public static void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    public static bool IsFileExists(string path)
    {
        return File.Exists(path);
    }

    public static void SetData(string path, object data)
    {
        File.WriteAllText(path, JsonMapper.ToJson(data));
    }

    public static T GetData<T>(string path)
    {
        return JsonMapper.ToObject<T>(File.ReadAllText(path));
    }
}

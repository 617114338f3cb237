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

    /// <summary>
    /// A file holding no model (empty) is as unreadable as broken JSON: both throw.
    /// </summary>
    public static T GetData<T>(string path)
    {
        T data = JsonMapper.ToObject<T>(File.ReadAllText(path));
        if (data == null)
        {
            throw new InvalidDataException("no data in " + path);
        }
        return data;
    }
}

using System.IO;

public static class Utils
{
    /// <summary>
    /// Creates the folder that will hold the file at path.
    /// </summary>
    public static void CreateDir(string path)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
    }
}

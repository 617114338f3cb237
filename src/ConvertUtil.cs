using System.Globalization;

/// <summary>
/// Parses stored and configured strings; text that does not parse gives 0.
/// </summary>
public static class ConvertUtil
{
    public static int Str2Int(string s)
    {
        int value;
        return int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public static long Str2Long(string s)
    {
        long value;
        return long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public static double Str2Double(string s)
    {
        double value;
        return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }
}

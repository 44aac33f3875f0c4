/// <summary>
/// Extension methods that parse a string into int, long or float using TryParse and ignore its
/// success flag, so null or unparseable input returns zero.
/// </summary>
public static class StringUtil
{
    public static int ToInt(this string str)
    {
        int.TryParse(str, out int value);
        return value;
    }

    public static long ToLong(this string str)
    {
        long.TryParse(str, out long value);
        return value;
    }

    public static float ToFloat(this string str)
    {
        float.TryParse(str, out float value);
        return value;
    }
}

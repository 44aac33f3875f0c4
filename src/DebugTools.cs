/*
 * String extension methods for tagged debug logging, plus colour constants. ColorStr returns a
 * format string that wraps its {0} argument in a rich-text color tag: ColorStr(ColorTable.Lime)
 * gives "<color=#00FF00>{0}</color>", which string.Format then fills with the message.
 */
using UnityEngine;

public static   class DebugTools  {

    private class ColorTable
    {
        //蓝色
        public const string DeepSkyBlue = "#00BFFF";
        //绿色
        public const string  Lime= "#00FF00";
    }

    public static void Debug_Red (this string de, string logStr)
    {
    }
    public static void Debug_Red(this string de, float value)
    {

    }

    public static void Debug_Red(this string de, int value )
    {
    }




   



    public static void Debug_SDK(this string de,string logStr)
    {
    }

    public static void Debug_SDK(this string de, object logStr)
    {
    }

    public static void Debug_ResLoad(this string de, string logStr)
    {

    }

    public static void Debug_ResLoad(this string de, object logStr)
    {
    }

    public static void Debug_Print(this string de ,string logStr)
    {

    }
    public static void Debug_Print(this string de ,object logStr)
    {
    }

    public static void DebugClear (this  string de)
    {

    }
    public static string ColorStr(string color)
    {
        return string.Format("{0}{1}{2}", "<color=", color, ">{0}</color>");
    }

}

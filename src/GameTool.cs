/*
 * Helpers shared by the game: NumberInfo makers and their unit letters, copying a table row into
 * its data class, and colours from hex text.
 */
using System.Globalization;
using UnityEngine;

public static class GameTool
{
    /// <summary>
    /// Each unit letter stands for one more power of baseNumber: a = 1000, b = 1000², and so on.
    /// </summary>
    public const int baseNumber = 1000;
    public const string numberStr = "abcdefghijklmnopqrstuvwxyz";

    public static NumberInfo GetNumberInfoByString(string text)
    {
        return new NumberInfo(text);
    }

    public static NumberInfo GetNumberInfoByNumber(double number)
    {
        return new NumberInfo(number.ToString("R", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// A new TTo with every readable property of from copied to TTo's writable property of the same
    /// name, e.g. a table row into the data class built on it.
    /// </summary>
    public static TTo AutoCopy<TFrom, TTo>(TFrom from) where TTo : new()
    {
        TTo to = new TTo();
        foreach (var property in typeof(TFrom).GetProperties())
        {
            var target = typeof(TTo).GetProperty(property.Name);
            if (property.CanRead && target != null && target.CanWrite)
            {
                target.SetValue(to, property.GetValue(from));
            }
        }
        return to;
    }

    /// <summary>
    /// "0083FF" or "#0083FF", with an optional alpha pair at the end.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        hex = hex.TrimStart('#');
        float Part(int i) => i + 2 <= hex.Length ? int.Parse(hex.Substring(i, 2), NumberStyles.HexNumber) / 255f : 1f;
        return new Color(Part(0), Part(2), Part(4), Part(6));
    }
}

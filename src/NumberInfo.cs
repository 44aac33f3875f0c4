/*
 * The game's big numbers. The value is kept exactly, in hundredths, as an Int. showInfo is its text
 * with a unit letter for each power of GameTool.baseNumber: "125a" is 125 000 and "1.5b" 1 500 000.
 * It keeps every digit, so GlobalData can save showInfo and read the same value back.
 * showNumber is the value as a double. A default NumberInfo has no showInfo and counts as zero.
 */
using System.Globalization;
using UnityEngine;

public struct NumberInfo
{
    private Int hundredths;
    public string showInfo;
    public double showNumber;

    public NumberInfo(string text) : this(Scale(text, 2, true))
    {
    }

    private NumberInfo(Int value)
    {
        hundredths = value;
        string digits = value.Body.TrimStart('-'), sign = value.Body.StartsWith("-") ? "-" : "";
        int unit = System.Math.Min((digits.Length - 3) / 3, GameTool.numberStr.Length);
        int decimals = 2 + 3 * unit;
        digits = digits.PadLeft(decimals + 1, '0');
        showInfo = sign + (digits.Substring(0, digits.Length - decimals) + "." + digits.Substring(digits.Length - decimals)).TrimEnd('0').TrimEnd('.')
            + (unit > 0 ? GameTool.numberStr[unit - 1].ToString() : "");
        showNumber = double.Parse(value.Body, CultureInfo.InvariantCulture) / 100;
    }

    private Int Value
    {
        get { return hundredths ?? Int.Zero; }
    }

    /// <summary>
    /// The value of a number text (sign, digits, point, exponent and, if units is set, a unit
    /// letter at the end) times 10^exponent, rounded half away from zero to a whole Int.
    /// </summary>
    private static Int Scale(string text, int exponent, bool units = false)
    {
        string number = (text ?? "").Trim();
        int unit = number.Length > 0 && units ? GameTool.numberStr.IndexOf(number[number.Length - 1]) + 1 : 0;
        text = number.Substring(0, number.Length - (unit > 0 ? 1 : 0));
        exponent += 3 * unit;
        int e = text.IndexOfAny(new[] { 'E', 'e' });
        if (e >= 0)
        {
            exponent += StringUtil.ToInt(text.Substring(e + 1));
            text = text.Substring(0, e);
        }
        string sign = text.StartsWith("-") ? "-" : "";
        string digits = text.TrimStart('-', '+');
        int point = digits.IndexOf('.');
        if (point >= 0)
        {
            exponent -= digits.Length - point - 1;
            digits = digits.Remove(point, 1);
        }
        foreach (char c in digits)
        {
            if (c < '0' || c > '9')
            {
                Debug.LogError("不是数字:" + number);
                return Int.Zero;
            }
        }
        if (exponent >= 0)
        {
            return new Int(sign + digits + new string('0', exponent));
        }
        int keep = digits.Length + exponent;
        Int result = new Int(keep > 0 ? digits.Substring(0, keep) : "0");
        if (keep >= 0 && keep < digits.Length && digits[keep] >= '5')
        {
            result = result + new Int(1);
        }
        return new Int(sign + result.Body);
    }

    public static NumberInfo operator +(NumberInfo left, NumberInfo right)
    {
        return new NumberInfo(left.Value + right.Value);
    }

    public static NumberInfo operator -(NumberInfo left, NumberInfo right)
    {
        return new NumberInfo(left.Value - right.Value);
    }

    /// <summary>
    /// Multiplies by the float as written (1.3f counts as 1.3), to nine decimal places.
    /// </summary>
    public static NumberInfo operator *(NumberInfo left, float right)
    {
        Int factor = Scale(right.ToString("R", CultureInfo.InvariantCulture), 9);
        return new NumberInfo(Scale((left.Value * factor).Body, -9));
    }

    public static bool operator >=(NumberInfo left, NumberInfo right)
    {
        return left.Value >= right.Value;
    }

    public static bool operator <=(NumberInfo left, NumberInfo right)
    {
        return left.Value <= right.Value;
    }
}
